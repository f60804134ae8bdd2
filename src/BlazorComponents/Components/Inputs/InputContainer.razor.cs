/*
 * Lays out a labelled field: an outer div styled by Style wraps an inner div holding a label with
 * the field name and a content div with the caller's ChildContent. When Obligatoire is set, the
 * label text gets a trailing asterisk.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
 public class InputContainer : ComponentBase
    {
        
		[Parameter] public string? Name { get; set; }
		[Parameter] public RenderFragment? ChildContent { get; set; }
		[Parameter] public bool Obligatoire { get; set; } = false;
		[Parameter] public string? Style { get; set; }
		[Parameter] public string? NameStyle { get; set; }

		/// <summary>
		/// Label text, e.g. Name "Email" with Obligatoire true gives "Email *", while a null Name
		/// with Obligatoire gives just " *".
		/// </summary>
		string? _name
		{
			get
			{
				if(!this.Obligatoire)
				{ return this.Name; }
				else
				{ return this.Name + " *"; }
			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "InputContainer_mainContainer");
			builder.AddAttribute(2, "style", this.Style);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "InputContainer_container");

			builder.OpenElement(5, "label");
			builder.AddAttribute(6, "class", "InputContainer_name");
			builder.AddAttribute(7, "style", this.NameStyle);
			builder.AddContent(8, this._name);
			builder.CloseElement();

			builder.AddMarkupContent(9, "\n\t\t");

			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "InputContainer_content");
			builder.AddContent(12, this.ChildContent);
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}
    }
}
