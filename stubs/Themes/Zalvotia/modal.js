// Stand-in for ABP's modal manager and the EasyAbp selector script: an element with data-modal-url opens that
// page (without layout) in the dialog; its form posts by fetch, 204 closes the dialog and reloads the page,
// any other answer is shown in the dialog. Selectors are filled from their list URL, keeping their value.
(() => {
    const dialog = document.getElementById('abp-modal');
    const headers = { 'X-Requested-With': 'XMLHttpRequest' };

    async function show(response) {
        dialog.innerHTML = await response.text();
        for (const select of dialog.querySelectorAll('select[data-list-url]')) {
            const result = await (await fetch(select.dataset.listUrl)).json();
            for (const item of result.items) {
                select.add(new Option(item.name, item.id, false, item.id === select.dataset.value));
            }
        }
        if (!dialog.open) dialog.showModal();
    }

    document.addEventListener('click', async e => {
        const opener = e.target.closest('[data-modal-url]');
        if (opener) {
            dialog.dataset.url = opener.dataset.modalUrl;
            await show(await fetch(opener.dataset.modalUrl, { headers }));
        } else if (e.target.closest('[data-modal-close]')) {
            dialog.close();
        }
    });

    dialog.addEventListener('submit', async e => {
        e.preventDefault();
        const response = await fetch(dialog.dataset.url, { method: 'POST', body: new FormData(e.target), headers });
        if (response.status === 204) {
            dialog.close();
            location.reload();
        } else {
            await show(response);
        }
    });
})();
