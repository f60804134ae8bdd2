/*
 * Clickable div that shows Text, styled with Class or, when Disabled, with DisabledClass, each
 * placed after a fixed text-button class. A click calls OnClick and then awaits OnClickAsync, and
 * clicks are ignored while Disabled.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
	public class TextButtonInput : ComponentBase
	{
		[Parameter] public string? Text { get; set; }
		[Parameter] public string? Class { get; set; }
		[Parameter] public string? DisabledClass { get; set; }
		[Parameter] public string? Style { get; set; }
		[Parameter] public OnClickMethod? OnClick { get; set; }
		[Parameter] public bool Disabled { get; set; } = false;
		[Parameter] public OnClickMethodAsync? OnClickAsync { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "text-button " + (this.Disabled ? this.DisabledClass : this.Class));
			// The fit-content width comes first, so a width set in Style overrides it.
			builder.AddAttribute(2, "style", "width: fit-content; " + this.Style);
			builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, Click));
			builder.AddContent(4, this.Text);
			builder.CloseElement();
		}

		async Task Click()
		{
			// The div keeps its click handler when disabled, so this check is what stops a
			// disabled button from calling back.
			if (this.Disabled == true) { return; }
			OnClick?.Invoke();
			if (OnClickAsync is not null)
				await OnClickAsync();
		}

		public delegate void OnClickMethod();
		public delegate Task OnClickMethodAsync();
	}
}
