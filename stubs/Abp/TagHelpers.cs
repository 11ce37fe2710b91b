// Stand-ins for the tag helpers of ABP's Volo.Abp.AspNetCore.Mvc.UI.Bootstrap, which no registry here serves:
// modals and dynamic forms, rendered with ASP.NET Core's TagBuilder.
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using EasyAbp.Abp.TagHelperPlus.EasySelector;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Modal
{
    [Flags]
    public enum AbpModalButtons
    {
        Save = 1,
        Cancel = 2
    }

    [HtmlTargetElement("abp-modal")]
    [HtmlTargetElement("abp-modal-body")]
    public class AbpModalTagHelper : TagHelper
    {
        /// <summary>
        /// ABP renders abp-modal as a Bootstrap modal with dialog and content wrappers, and
        /// abp-modal-body through a helper of its own; this stub gives both only a div whose class
        /// is the element's own tag name.
        /// </summary>
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "div";
            output.Attributes.SetAttribute("class", context.TagName);
        }
    }

    [HtmlTargetElement("abp-modal-header")]
    public class AbpModalHeaderTagHelper : TagHelper
    {
        public string Title { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "header";
            // ABP uses Bootstrap's modal-title and close-button markup here; this stub writes a
            // plain h3 and a button marked only with data-modal-close.
            output.PreContent.AppendHtml("<h3>").Append(Title).AppendHtml("</h3>");
            output.PostContent.AppendHtml("<button type=\"button\" data-modal-close>×</button>");
        }
    }

    [HtmlTargetElement("abp-modal-footer")]
    public class AbpModalFooterTagHelper : TagHelper
    {
        public AbpModalButtons Buttons { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "footer";
            // The button texts are fixed here, while ABP takes them from its localization resource
            // and adds Bootstrap classes and a dismiss attribute.
            if (Buttons.HasFlag(AbpModalButtons.Cancel)) output.PostContent.AppendHtml("<button type=\"button\" data-modal-close>取消</button>");
            if (Buttons.HasFlag(AbpModalButtons.Save)) output.PostContent.AppendHtml("<button type=\"submit\">保存</button>");
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    [AttributeUsage(AttributeTargets.Property)]
    public class TextAreaAttribute : Attribute
    {
        public int Rows { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyInputAttribute : Attribute
    {
    }

    /// <summary>A post form holding the antiforgery token; its abp-form-content renders the fields of abp-model.</summary>
    [HtmlTargetElement("abp-dynamic-form")]
    public class AbpDynamicFormTagHelper(IAntiforgery antiforgery) : TagHelper
    {
        [HtmlAttributeName("abp-model")]
        public ModelExpression Model { get; set; }

        [ViewContext]
        [HtmlAttributeNotBound]
        public ViewContext ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            context.Items[typeof(AbpDynamicFormTagHelper)] = Model;
            output.TagName = "form";
            output.Attributes.SetAttribute("method", "post");
            var tokens = antiforgery.GetAndStoreTokens(ViewContext.HttpContext);
            output.PostContent.AppendHtml(Input("hidden", tokens.FormFieldName, tokens.RequestToken));
        }

        internal static TagBuilder Input(string type, string name, string value)
        {
            var input = new TagBuilder("input") { TagRenderMode = TagRenderMode.SelfClosing };
            input.MergeAttribute("type", type);
            input.MergeAttribute("name", name);
            input.MergeAttribute("value", value);
            return input;
        }
    }

    /// <summary>
    /// One field a member, by its attributes and type: hidden, check box, enum select, text area, selector
    /// filled by script from its list URL, or input; labels are the localized Display names.
    /// </summary>
    [HtmlTargetElement("abp-form-content", TagStructure = TagStructure.WithoutEndTag)]
    public class AbpFormContentTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var model = (ModelExpression)context.Items[typeof(AbpDynamicFormTagHelper)];
            output.TagName = null;
            foreach (var property in model.ModelExplorer.Properties)
            {
                output.Content.AppendHtml(Field(model.Name + "." + property.Metadata.PropertyName, property));
            }
        }

        private static IHtmlContentBuilder Field(string name, ModelExplorer property)
        {
            var attributes = ((DefaultModelMetadata)property.Metadata).Attributes.PropertyAttributes;
            var type = property.Metadata.UnderlyingOrModelType;
            var value = property.Model switch
            {
                DateTime time => time.ToString("yyyy-MM-ddTHH:mm"),
                var other => Convert.ToString(other, CultureInfo.InvariantCulture)
            };
            if (attributes.OfType<HiddenInputAttribute>().Any())
            {
                return new HtmlContentBuilder().AppendHtml(AbpDynamicFormTagHelper.Input("hidden", name, value));
            }

            TagBuilder field;
            var selector = attributes.OfType<EasySelectorAttribute>().FirstOrDefault();
            var textArea = attributes.OfType<TextAreaAttribute>().FirstOrDefault();
            if (selector != null)
            {
                field = new TagBuilder("select");
                field.MergeAttribute("data-list-url", selector.GetListedDataSourceUrl);
                field.MergeAttribute("data-value", value ?? "");
                field.InnerHtml.AppendHtml("<option value=\"\"></option>");
            }
            else if (type.IsEnum)
            {
                field = new TagBuilder("select");
                foreach (var option in Enum.GetNames(type))
                {
                    var item = new TagBuilder("option");
                    item.MergeAttribute("value", option);
                    if (option == value) item.MergeAttribute("selected", "selected");
                    item.InnerHtml.Append(option);
                    field.InnerHtml.AppendHtml(item);
                }
            }
            else if (textArea != null)
            {
                field = new TagBuilder("textarea");
                field.MergeAttribute("rows", textArea.Rows.ToString());
                field.InnerHtml.Append(value ?? "");
            }
            else
            {
                var inputType = type == typeof(bool) ? "checkbox" : type == typeof(DateTime) ? "datetime-local" : type == typeof(double) || type == typeof(int) ? "number" : "text";
                field = AbpDynamicFormTagHelper.Input(inputType, name, inputType == "checkbox" ? "true" : value);
                if (inputType == "checkbox" && property.Model is true) field.MergeAttribute("checked", "checked");
                if (inputType == "number") field.MergeAttribute("step", "any");
                if (attributes.OfType<ReadOnlyInputAttribute>().Any()) field.MergeAttribute("readonly", "readonly");
            }
            field.MergeAttribute("name", name);
            if (attributes.OfType<RequiredAttribute>().Any()) field.MergeAttribute("required", "required");

            var label = new TagBuilder("label");
            // ABP wraps each field in Bootstrap form markup with form-control classes and
            // validation messages; this stub writes a bare label holding the field, inside a p.
            label.InnerHtml.Append(property.Metadata.DisplayName ?? property.Metadata.PropertyName).AppendHtml("<br>").AppendHtml(field);
            var row = new TagBuilder("p");
            row.InnerHtml.AppendHtml(label);
            return new HtmlContentBuilder().AppendHtml(row);
        }
    }
}
