/*
 * Text input bound to a nullable long: each keystroke is parsed and pushed to ValueChanged, and
 * text that does not parse turns the value into null through Clear. On the change event the
 * current value is sent again, and then the OnChange and OnChangeAsync callbacks run, in that
 * order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
	public class LongInput : ComponentBase
	{
		[Parameter] public string? InputClass { get; set; }
		[Parameter] public string? InputStyle { get; set; }
		[Parameter] public long? Value { get; set; }
		[Parameter] public string? Placeholder { get; set; }
		[Parameter] public OnChangeMethod? OnChange { get; set; }
		[Parameter] public OnChangeMethodAsync? OnChangeAsync { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "input");
			builder.AddAttribute(1, "type", "text");
			builder.AddAttribute(2, "class", this.InputClass);
			builder.AddAttribute(3, "style", this.InputStyle);
			builder.AddAttribute(4, "value", this.Value);
			builder.AddAttribute(5, "placeholder", this.Placeholder);
			builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
			builder.AddAttribute(7, "onchange", EventCallback.Factory.Create(this, OnValueChanged));
			builder.CloseElement();
		}

		async Task OnInput(ChangeEventArgs args)
		{
			// TryParse fails for letters, empty text and values beyond the long range, e.g. "12a"
			// or "99999999999999999999", and all of these go to the else branch.
			if (long.TryParse(args.Value as string, out var value))
			{
				this.Value = value;
				await ValueChanged.InvokeAsync(value);
			}
			else
			{
				this.Value = null;
				await this.Clear();
			}
		}

		async Task OnValueChanged()
		{
			await ValueChanged.InvokeAsync(Value);
			OnChange?.Invoke();
			if (OnChangeAsync is not null)
			{ await OnChangeAsync(); }
		}

		/// <summary>
		/// Mise à jour du contenu de l'input (renvoi null)
		/// </summary>
		public async Task Clear()
		{
			this.Value = null;
			await this.ValueChanged.InvokeAsync(null);
			this.StateHasChanged();
			// The one-millisecond delay makes the returned task finish only after yielding, which
			// gives the queued render a chance to run first.
			await Task.Delay(1);
		}

		[Parameter]
		public EventCallback<long?> ValueChanged { get; set; }

		public delegate void OnChangeMethod();
		public delegate Task OnChangeMethodAsync();
	}
}
