/*
 * Checks TextButtonInput clicks: a click raises OnClick and waits for OnClickAsync, and Disabled
 * ignores clicks and replaces Class with DisabledClass after the text-button class.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class TextButtonInputTests : BunitContext
	{
		[Fact]
		public async Task ClickCallsOnClickAndAwaitsOnClickAsync()
		{
			int clicks = 0, asyncClicks = 0;
			var pending = new TaskCompletionSource();
			var cut = this.Render<TextButtonInput>(p => p
				.Add(c => c.Text, "Valider")
				.Add(c => c.OnClick, () => clicks++)
				.Add(c => c.OnClickAsync, () => { asyncClicks++; return pending.Task; }));

			var click = cut.Find("div").ClickAsync(new());
			// The click stays pending until the OnClickAsync task is completed, which shows that
			// it is awaited.
			Assert.False(click.IsCompleted);
			pending.SetResult();
			await click;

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
			// Only DisabledClass appears; the "actif" Class is absent while the button is
			// disabled.
			Assert.Equal("text-button inactif", cut.Find("div").ClassName);
		}
	}
}
