/*
 * Text input with a datalist of suggestions. Keystrokes store the typed text and call
 * ValueChanged, then OnInput and OnInputAsync. The change event calls ValueChanged again, followed
 * by OnChange and OnChangeAsync. Disabled or ReadOnly replaces the input with a div showing the
 * value, while the datalist is rendered in both cases. Clear and UpdateView let a parent reset or
 * redraw the field from code.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
	public class TextInput : ComponentBase
	{

		/// <summary>
		/// A new GUID per instance, used in both the input's list attribute and the datalist id, so
		/// several TextInputs on one page each point at their own suggestions.
		/// </summary>
		private string Id = System.Guid.NewGuid().ToString();
		[Parameter] public System.Collections.Generic.List<string> DataList { get; set; } = new List<string>();
		[Parameter] public string? Class { get; set; }
		[Parameter] public string? Style { get; set; }
		[Parameter] public string? Value { get; set; }
		[Parameter] public bool Disabled { get; set; } = false;
		[Parameter] public string? Placeholder { get; set; }
		[Parameter] public bool ReadOnly { get; set; } = false;
		[Parameter] public OnChangeMethod? OnChange { get; set; }
		[Parameter] public OnChangeMethodAsync? OnChangeAsync { get; set; }
		[Parameter] public OnInputMethod? OnInput { get; set; }
		[Parameter] public OnInputMethodAsync? OnInputAsync { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (!this.Disabled && !this.ReadOnly)
			{
				builder.OpenElement(0, "input");
				builder.AddAttribute(1, "type", "text");
				builder.AddAttribute(2, "class", this.Class);
				builder.AddAttribute(3, "value", this.Value);
				builder.AddAttribute(4, "placeholder", this.Placeholder);
				builder.AddAttribute(5, "list", "data_" + this.Id);
				builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputEvent));
				builder.AddAttribute(7, "onchange", EventCallback.Factory.Create(this, OnValueChanged));
				builder.AddAttribute(8, "style", this.Style);
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(9, "div");
				builder.AddAttribute(10, "class", this.Class + " disabled");
				builder.AddAttribute(11, "style", "padding-top:0.2rem; " + this.Style);
				builder.AddContent(12, this.Value);
				builder.CloseElement();
			}

			builder.OpenElement(13, "datalist");
			builder.AddAttribute(14, "id", "data_" + this.Id);
			// Each entry is both the option value offered to the input and its visible text, and
			// an empty DataList yields an empty datalist.
			foreach (var entry in this.DataList)
			{
				builder.OpenElement(15, "option");
				builder.AddAttribute(16, "value", entry);
				builder.AddContent(17, entry);
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		async Task OnInputEvent(ChangeEventArgs args)
		{
			// args.Value is cast directly, so the text stays exactly as typed, with no trimming.
			this.Value = (string)args.Value;
			await ValueChanged.InvokeAsync(this.Value);
			OnInput?.Invoke();
			if (OnInputAsync is not null)
				await OnInputAsync();
		}

		async Task OnValueChanged()
		{
			// Value was already set by OnInputEvent, so this re-sends the current text rather than
			// reading it from the event.
			await ValueChanged.InvokeAsync(this.Value);
			OnChange?.Invoke();
			if (OnChangeAsync is not null)
				await OnChangeAsync();
		}

		/// <summary>
		/// Mise à jour du contenu de l'input (renvoi une chaîne vide)
		/// </summary>
		public async Task Clear()
		{
			this.Value = string.Empty;
			await this.ValueChanged.InvokeAsync(this.Value);
			await this.UpdateView();
		}

		public async Task UpdateView()
		{
			StateHasChanged();
			// Awaiting the delay makes Clear and UpdateView finish only after yielding, which
			// gives the render queued by StateHasChanged a chance to run.
			await Task.Delay(1);
		}

		[Parameter]
		public EventCallback<string?> ValueChanged { get; set; }
		public delegate void OnChangeMethod();
		public delegate Task OnChangeMethodAsync();
		public delegate void OnInputMethod();
		public delegate Task OnInputMethodAsync();
	}
}
