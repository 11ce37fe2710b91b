// Stand-in for the EasyAbp.Abp.TagHelperPlus library, which no registry here serves: the
// module, and the selector attribute that abp-form-content renders as a select filled by script.
using Volo.Abp.Modularity;

namespace EasyAbp.Abp.TagHelperPlus
{
    public class AbpTagHelperPlusModule : AbpModule
    {
    }
}

namespace EasyAbp.Abp.TagHelperPlus.EasySelector
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EasySelectorAttribute(string getListedDataSourceUrl, string getSingleDataSourceUrl) : Attribute
    {
        /// <summary>Answers {"items": [{"id", "name"}]}.</summary>
        public string GetListedDataSourceUrl { get; } = getListedDataSourceUrl;

        public string GetSingleDataSourceUrl { get; } = getSingleDataSourceUrl;
    }
}
