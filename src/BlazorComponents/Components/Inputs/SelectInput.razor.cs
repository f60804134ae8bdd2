/*
 * Dropdown over a list of items of type TValue. Each option's value attribute holds the item's
 * value serialized as JSON, and its label shows Affichage. On change the selected JSON is
 * deserialized back into TValue, and then ValueChanged, OnChange and OnChangeAsync run in that
 * order. When Disabled, a disabled select with the same options is rendered, with no change
 * handler and no optional empty first option.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class SelectInput<TValue> : ComponentBase
    {
        [Parameter] public OnChangeMethod? OnChange { get; set; }
        [Parameter] public OnChangeMethodAsync? OnChangeAsync { get; set; }
        [Parameter] public IEnumerable<SelectInputItem> Datas { get; set; } = new List<SelectInputItem>();
        [Parameter] public bool StartEmptyValue { get; set; } = false;
        [Parameter] public TValue? Value { get; set; }
        [Parameter] public EventCallback<TValue?> ValueChanged { get; set; }
        [Parameter] public string? SelectStyle { get; set; }
        [Parameter] public string? OptionStyle { get; set; }
        [Parameter] public string? SelectClass { get; set; }
        [Parameter] public string? OptionClass { get; set; }
        [Parameter] public bool Disabled { get; set; } = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (this.Disabled)
            {
                builder.OpenElement(0, "select");
                builder.AddAttribute(1, "style", this.SelectStyle);
                builder.AddAttribute(2, "class", this.SelectClass);
                builder.AddAttribute(3, "disabled");
                // Sequence numbers repeat for each item, as Blazor expects for elements produced
                // in a loop.
                foreach (var item in this.Datas)
                {
                    builder.OpenElement(4, "option");
                    builder.AddAttribute(5, "style", this.OptionStyle);
                    builder.AddAttribute(6, "class", this.OptionClass);
                    // JSON keeps values round-trippable: an int 3 becomes "3", while a string abc
                    // becomes "\"abc\"" with quotes, which DeserializeObject turns back into abc.
                    builder.AddAttribute(7, "value", JsonConvert.SerializeObject(item.Value));
                    builder.AddAttribute(8, "selected", IsSelected(item));
                    builder.AddContent(9, item.Affichage);
                    builder.CloseElement();
                }
                builder.CloseElement();
                return;
            }

            builder.OpenElement(10, "select");
            builder.AddAttribute<ChangeEventArgs>(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, selectChanged));
            builder.AddAttribute(12, "style", this.SelectStyle);
            builder.AddAttribute(13, "class", this.SelectClass);
            // Renders a blank first option with no value attribute and no text, which IsSelected
            // never marks as selected.
            if (this.StartEmptyValue)
            {
                builder.OpenElement(14, "option");
                builder.CloseElement();
            }
            foreach (var item in this.Datas)
            {
                builder.OpenElement(15, "option");
                builder.AddAttribute(16, "style", this.OptionStyle);
                builder.AddAttribute(17, "class", this.OptionClass);
                builder.AddAttribute(18, "value", JsonConvert.SerializeObject(item.Value));
                builder.AddAttribute(19, "selected", IsSelected(item));
                builder.AddContent(20, item.Affichage);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Matching compares ToString results rather than using equality, so a Value of 3 selects
        /// the item whose Value is 3. A null Value matches no item with a non-null value.
        /// </summary>
        private bool IsSelected(SelectInputItem item)
        {
            string? itemText = item.Value!.ToString();
            string? valueText = this.Value is not null ? this.Value.ToString() : null;
            return itemText == valueText;
        }

        private async Task selectChanged(ChangeEventArgs args)
        {
            // The option's JSON text is turned back into TValue, and Value is updated here before
            // the bound parent is notified.
            this.Value = JsonConvert.DeserializeObject<TValue>(args.Value?.ToString() ?? "{}");
            await ValueChanged.InvokeAsync(this.Value);
            OnChange?.Invoke();
            if (OnChangeAsync is not null)
                await OnChangeAsync();
        }

        /// <summary>
        /// One option: Affichage is the visible text, and Value is the data the option carries.
        /// </summary>
        public class SelectInputItem
        {
            public string? Affichage { get; set; }
            public TValue? Value { get; set; }
        }

        public delegate void OnChangeMethod();
        public delegate Task OnChangeMethodAsync();



    }
}
