/*
 * Checks LongInput binding: an input event parses the text into a long and reports it through
 * ValueChanged, and a change event also raises OnChange once.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class LongInputTests : BunitContext
	{
		[Fact]
		public void TypingNumberBindsItAndChangeCallsOnChange()
		{
			long? bound = null;
			int changes = 0;
			var cut = this.Render<LongInput>(p => p.Add(c => c.ValueChanged, (long? v) => bound = v).Add(c => c.OnChange, () => changes++));

			cut.Find("input").Input("42");
			Assert.Equal(42, bound);

			cut.Find("input").Change("42");
			Assert.Equal(1, changes);
			Assert.Equal(42, bound);
		}

		[Fact]
		public void TypingNonNumberBindsNull()
		{
			long? bound = 7;
			var cut = this.Render<LongInput>(p => p.Add(c => c.Value, 7).Add(c => c.ValueChanged, (long? v) => bound = v));

			// "4x" does not parse as a number, so the bound 7 is replaced by null.
			cut.Find("input").Input("4x");

			Assert.Null(bound);
		}
	}
}
