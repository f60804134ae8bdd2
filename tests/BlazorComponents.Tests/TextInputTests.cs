/*
 * Checks TextInput: input events bind the text and raise OnInput, change events raise OnChange,
 * DataList becomes a datalist linked to the input, and ReadOnly shows the value as text instead of
 * an input.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class TextInputTests : BunitContext
	{
		[Fact]
		public void TypingBindsTextAndCallsOnInputThenChangeCallsOnChange()
		{
			string? bound = null;
			int inputs = 0, changes = 0;
			var cut = this.Render<TextInput>(p => p
				.Add(c => c.ValueChanged, (string? v) => bound = v)
				.Add(c => c.OnInput, () => inputs++)
				.Add(c => c.OnChange, () => changes++)
				.Add(c => c.DataList, new List<string> { "Paris", "Lyon" }));

			cut.Find("input").Input("Par");
			Assert.Equal("Par", bound);
			// An input event alone must not raise OnChange.
			Assert.Equal((1, 0), (inputs, changes));

			cut.Find("input").Change("Par");
			Assert.Equal(1, changes);

			var list = cut.Find("datalist");
			// The input's list attribute must equal the datalist id so the browser offers its
			// options.
			Assert.Equal(cut.Find("input").GetAttribute("list"), list.Id);
			Assert.Equal(new[] { "Paris", "Lyon" }, list.QuerySelectorAll("option").Select(o => o.GetAttribute("value")));
		}

		[Fact]
		public void ReadOnlyShowsValueAsTextWithoutInput()
		{
			var cut = this.Render<TextInput>(p => p.Add(c => c.Value, "figé").Add(c => c.ReadOnly, true));

			Assert.Empty(cut.FindAll("input"));
			Assert.Equal("figé", cut.Find("div.disabled").TextContent);
		}
	}
}
