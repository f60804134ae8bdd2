/*
 * Checks TelephoneInput formatting: a change event binds the number in international form, an
 * initial Value is reformatted and bound on first render, and an invalid number goes to both
 * exception callbacks without anything being bound.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class TelephoneInputTests : BunitContext
	{
		[Fact]
		public void ChangeBindsFormattedNumber()
		{
			string? bound = null;
			var cut = this.Render<TelephoneInput>(p => p.Add(c => c.ValueChanged, (string? v) => bound = v));

			cut.Find("input").Input("06 12 34 56 78");
			cut.Find("input").Change("06 12 34 56 78");

			// A French mobile number with a leading 0 gains the +33 prefix and loses that 0.
			Assert.Equal("+33 6 12 34 56 78", bound);
		}

		[Fact]
		public void InitialValueIsFormattedOnFirstRender()
		{
			string? bound = null;
			var cut = this.Render<TelephoneInput>(p => p.Add(c => c.Value, "+1 650 253 0000").Add(c => c.ValueChanged, (string? v) => bound = v));

			Assert.Equal("+1 650-253-0000", bound);
			Assert.Equal("+1 650-253-0000", cut.Find("input").GetAttribute("value"));
		}

		[Fact]
		public void InvalidNumberCallsOnExceptionAndBindsNothing()
		{
			var bound = new List<string?>();
			InvalidPhoneNumberFormatException? caught = null, caughtAsync = null;
			var cut = this.Render<TelephoneInput>(p => p
				.Add(c => c.ValueChanged, (string? v) => bound.Add(v))
				.Add(c => c.OnException, ex => caught = ex)
				.Add(c => c.OnExceptionAsync, ex => { caughtAsync = ex; return Task.CompletedTask; }));
			cut.Find("input").Input("12ab");
			// Whatever the input event bound is discarded, so only the effect of the change event
			// is checked.
			bound.Clear();

			cut.Find("input").Change("12ab");

			Assert.Empty(bound);
			Assert.Contains("12ab", caught!.Message);
			// The same exception instance reaches both the synchronous and the asynchronous
			// callback.
			Assert.Same(caught, caughtAsync);
		}
	}
}
