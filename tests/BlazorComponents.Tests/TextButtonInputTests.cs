using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class TextButtonInputTests : BunitContext
	{
		[Fact]
		public void ClickCallsOnClickAndOnClickAsync()
		{
			int clicks = 0, asyncClicks = 0;
			var cut = this.Render<TextButtonInput>(p => p
				.Add(c => c.Text, "Valider")
				.Add(c => c.OnClick, () => clicks++)
				.Add(c => c.OnClickAsync, () => { asyncClicks++; return Task.CompletedTask; }));

			cut.Find("div").Click();

			Assert.Equal((1, 1), (clicks, asyncClicks));
		}

		[Fact]
		public void DisabledIgnoresClickAndTakesDisabledClass()
		{
			int clicks = 0;
			var cut = this.Render<TextButtonInput>(p => p
				.Add(c => c.Class, "actif")
				.Add(c => c.DisabledClass, "inactif")
				.Add(c => c.Disabled, true)
				.Add(c => c.OnClick, () => clicks++));

			cut.Find("div").Click();

			Assert.Equal(0, clicks);
			Assert.Equal("text-button inactif", cut.Find("div").ClassName);
		}
	}
}
