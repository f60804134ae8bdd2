/*
 * Month picker made of two SelectInput<int> dropdowns, one for months 1 to 12 and one for years
 * from 1900 to ten years past the current UTC year. Its state is only a year and a month, and the
 * Value parameter reads and writes them as the first day of that month. A dropdown change first
 * writes through the month or year setter, which rebuilds Value. The dropdown's OnChangeAsync then
 * passes the new Value to ValueChanged, so the parent receives the updated date.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;
using Com.Evrivo.Lib.DateTimeUtils.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Numerics;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
	public class MonthInput : ComponentBase
	{
		[Parameter]
		public DateTime Value
		{
			get
			{
				// The day and time of any assigned value are lost: setting the 15th of a month at
				// 10:30 reads back as the 1st of that month at midnight.
				return new DateTime(this.year, this.month, 1);
			}
			set
			{
				this._year = value.Year;
				this._month = value.Month;
			}
		}
		[Parameter]
		public EventCallback<DateTime> ValueChanged { get; set; }
		[Parameter]
		public bool Disabled { get; set; } = false;

		/// <summary>
		/// Defaults to the current UTC month until the parent binds a value.
		/// </summary>
		private int _year = DateTime.UtcNow.Year;
		private int _month = DateTime.UtcNow.Month;

		private int year
		{
			get
			{
				return _year;
			}
			set
			{
				this._year = value;
				SetValue();
			}
		}
		private int month
		{
			get
			{
				return _month;
			}
			set
			{
				this._month = value;
				SetValue();
			}
		}

		private void SetValue()
		{
			// Assigning Value runs its setter, which only rewrites the same two fields.
			Value = new DateTime(this._year,this._month,1);
		}

		private List<SelectInput<int>.SelectInputItem> months
		{
			get
			{
				var list = new List<SelectInput<int>.SelectInputItem>();
				// Item values are month numbers, and their labels come from the GetNameMonth
				// extension.
				for(int i = 1; i <= 12; i++)
				{
					list.Add(new SelectInput<int>.SelectInputItem() { Value = i, Affichage = i.GetNameMonth() });
				}
				return list;
			}
		}

		private  List<SelectInput<int>.SelectInputItem> years
        {
            get
            {
				var list = new List<SelectInput<int>.SelectInputItem>();
				var year = 1900;

				// The upper bound is inclusive, so the list holds (current year − 1900 + 11)
				// entries and is rebuilt on each render. A bound year outside this range matches
				// no option, so no option is marked selected.
				while (year <= (DateTime.UtcNow.Year + 10))
                {
					list.Add(new SelectInput<int>.SelectInputItem() { Value = year, Affichage = year.ToString() });
					year++;
                }

				return list;
            }
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", " " + (this.Disabled ? "containerdisabled_monthInput" : "container_monthInput"));

			builder.OpenComponent<SelectInput<int>>(2);
			builder.AddAttribute(3, "Disabled", this.Disabled);
			builder.AddAttribute(4, "SelectClass", "select_monthInput");
			builder.AddAttribute(5, "Datas", this.months);
			// Relies on SelectInput invoking ValueChanged before OnChangeAsync, so month has
			// already been updated when Value is read here.
			builder.AddAttribute(6, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
			builder.AddAttribute(7, "Value", this.month);
			builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<int>(this, selected => this.month = selected));
			builder.CloseComponent();

			builder.AddMarkupContent(9, "\n    ");

			builder.OpenComponent<SelectInput<int>>(10);
			builder.AddAttribute(11, "Disabled", this.Disabled);
			builder.AddAttribute(12, "SelectClass", "select_monthInput");
			builder.AddAttribute(13, "Datas", this.years);
			builder.AddAttribute(14, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
			builder.AddAttribute(15, "Value", this.year);
			builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<int>(this, selected => this.year = selected));
			builder.CloseComponent();

			builder.CloseElement();

			builder.AddMarkupContent(17, "\n\n\n");
			builder.AddMarkupContent(18, "<style>\n    .select_monthInput{\n        border: 0px solid transparent;\n        border-radius: 10px;\n        text-align: center;\n        background-color:transparent;\n    }\n\n    .select_monthInput:focus-visible{\n        outline: -webkit-focus-ring-color auto 0px;\n    }\n\n    .container_monthInput{\n        display: flex;\n        flex-direction: row;\n        border: 1px solid black;\n        border-radius: 10px;\n        max-width: 11rem;\n        color: black;\n        background-color:white;\n    }\n\n    .containerdisabled_monthInput {\n        display: flex;\n        flex-direction: row;\n        border: 1px solid rgba(118, 118, 118, 0.3);\n        border-radius: 10px;\n        max-width: 11rem;\n        color: rgba(118, 118, 118, 0.3);\n        background-color: rgb(170, 170, 170);\n    }\n\n</style>");
		}
	}
}
