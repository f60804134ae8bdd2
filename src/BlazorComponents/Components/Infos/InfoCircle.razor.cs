/*
 * Renders a Font Awesome info icon inside a ConditionalDisplayBlock, passing it a delegate that
 * reads IsShown each time it is called rather than a copied value. The icon's class, font size and
 * tooltip come from the parameters. A style block that defines the default color class is emitted
 * after the block on every render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using com.evrivo.lib.BlazorComponents.Components.ConditionalDisplayBlocks;

namespace com.evrivo.lib.BlazorComponents.Components.Infos
{
    public class InfoCircle : ComponentBase
    {
        [Parameter] public bool IsShown { get; set; } = true;
        [Parameter] public EventCallback<bool> IsShownChanged { get; set; }
        [Parameter] public string? FontSize { get; set; } = "1.5rem";
        [Parameter] public string? Title { get; set; } = null;
        [Parameter] public string? Class { get; set; } = "info-circle-default-color";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ConditionalDisplayBlock>(0);
            // The lambda captures this, so whoever calls the delegate gets the current IsShown
            // value.
            builder.AddAttribute(1, "ShowDataCondition", new ConditionalDisplayBlock.ShowDataConditionDelegate(() => this.IsShown));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(3, "i");
                // Replacing Class drops info-circle-default-color, whose color is defined only in
                // the style block below.
                content.AddAttribute(4, "class", "fa fa-info-circle " + this.Class);
                content.AddAttribute(5, "style", "font-size:" + this.FontSize + ";");
                content.AddAttribute(6, "aria-hidden", "true");
                content.AddAttribute(7, "title", this.Title);
                content.CloseElement();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(8, "\n");
            builder.AddMarkupContent(9, "<style>\n.info-circle-default-color{\n\t\tcolor: var(--color-primary);\n}\n</style>");
        }
    }
}
