// Draws the records and the alarm records of each plant unit as an ECharts bar chart.
(async () => {
    const element = document.getElementById('AsphaltMixingStationHomeWidget');
    const records = await (await fetch('/api/asphalt-mixing-station/records')).json();
    const units = [...new Set(records.map(r => r.clientName))];
    const count = alarmOnly => units.map(unit => records.filter(r => r.clientName === unit && (r.isAlarm || !alarmOnly)).length);
    echarts.init(element).setOption({
        tooltip: {},
        legend: {},
        xAxis: { type: 'category', data: units },
        yAxis: { type: 'value' },
        series: [
            { name: element.dataset.records, type: 'bar', data: count(false) },
            { name: element.dataset.alarms, type: 'bar', data: count(true) }
        ]
    });
})();
