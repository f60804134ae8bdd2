/*
 * Text input for phone numbers: keystrokes update Value and call ValueChanged without formatting.
 * On change, and once at initialization, a non-empty value is passed through
 * PhoneNumberFormatter.FormatePhoneNumber before ValueChanged, OnChange and OnChangeAsync run. If
 * the formatter throws InvalidPhoneNumberFormatException, the exception goes to OnException and
 * OnExceptionAsync instead, and the change callbacks are skipped. Disabled or ReadOnly shows the
 * value as plain text in a div.
 */
using com.evrivo.lib.NetStandard.PhoneUtils;
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
	public class TelephoneInput : ComponentBase
	{
		[Parameter] public string? Class { get; set; }
		[Parameter] public string? Style { get; set; }
		[Parameter] public string? Value { get; set; }
		[Parameter] public bool Disabled { get; set; }
		[Parameter] public string? Placeholder { get; set; }
		[Parameter] public bool ReadOnly { get; set; } = false;
		[Parameter] public OnChangeMethod? OnChange { get; set; }
		[Parameter] public OnChangeMethodAsync? OnChangeAsync { get; set; }
		[Parameter] public OnInputMethod? OnInput { get; set; }
		[Parameter] public OnInputMethodAsync? OnInputAsync { get; set; }
		[Parameter] public OnExceptionMethod? OnException { get; set; }
		[Parameter] public OnExceptionMethodAsync? OnExceptionAsync { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!this.Disabled && !this.ReadOnly)
			{
				builder.OpenElement(0, "input");
				builder.AddAttribute(1, "type", "text");
				builder.AddAttribute(2, "class", this.Class);
				builder.AddAttribute(3, "value", this.Value);
				builder.AddAttribute(4, "placeholder", this.Placeholder);
				builder.AddAttribute(5, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputEvent));
				builder.AddAttribute(6, "onchange", EventCallback.Factory.Create(this, OnValueChanged));
				builder.AddAttribute(7, "style", this.Style);
				builder.CloseElement();
				return;
			}

			builder.OpenElement(8, "div");
			// With a null Class this renders " disabled". The padding comes before the caller's
			// Style, so a padding-top in Style overrides it.
			builder.AddAttribute(9, "class", this.Class + " disabled");
			builder.AddAttribute(10, "style", "padding-top:0.2rem; " + this.Style);
			builder.AddContent(11, this.Value);
			builder.CloseElement();
		}

		async Task OnInputEvent(ChangeEventArgs args)
		{
			// The raw typed text is stored as is, and formatting waits for the change event.
			this.Value = (string)args.Value;
			await ValueChanged.InvokeAsync(this.Value);
			OnInput?.Invoke();
			if (OnInputAsync is not null)
				await OnInputAsync();
        }

		async Task OnValueChanged()
		{
			// Empty or null values skip formatting but still notify ValueChanged and the change
			// callbacks.
			if (!string.IsNullOrEmpty(this.Value))
			{

				try
				{
					this.Value = PhoneNumberFormatter.FormatePhoneNumber(this.Value);
				}
				catch (InvalidPhoneNumberFormatException ex)
				{
					OnException?.Invoke(ex);
					if (OnExceptionAsync is not null)
					{ await OnExceptionAsync(ex); }
					// Value keeps the unformatted text already sent by OnInputEvent, and
					// ValueChanged is not called again.
					return;
				}
			}
			await ValueChanged.InvokeAsync(this.Value);
			OnChange?.Invoke();
			if (OnChangeAsync is not null)
				await OnChangeAsync();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
			// Runs the change path once at startup, so an initial Value is formatted and
			// ValueChanged and OnChange fire before any interaction. An invalid initial value
			// reaches OnException.
			await OnValueChanged();
		}

		/// <summary>
		/// Mise à jour du contenu de l'input (renvoi une chaîne vide)
		/// </summary>
		public async Task Clear()
		{
			this.Value = string.Empty;
			await this.ValueChanged.InvokeAsync(this.Value);
			this.StateHasChanged();
		}

		[Parameter]
		public EventCallback<string?> ValueChanged { get; set; }
		public delegate void OnChangeMethod();
		public delegate Task OnChangeMethodAsync();
		public delegate void OnExceptionMethod(InvalidPhoneNumberFormatException exception);
		public delegate Task OnExceptionMethodAsync(InvalidPhoneNumberFormatException exception);
		public delegate void OnInputMethod();
		public delegate Task OnInputMethodAsync();
	}
}
