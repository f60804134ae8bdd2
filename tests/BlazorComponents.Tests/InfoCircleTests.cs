/*
 * Checks that InfoCircle renders an info icon whose title attribute is Title, and that
 * re-rendering with IsShown false removes every i element.
 */
using com.evrivo.lib.BlazorComponents.Components.Infos;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class InfoCircleTests : BunitContext
	{
		[Fact]
		public void IconWithTitleOnlyWhenShown()
		{
			var cut = this.Render<InfoCircle>(p => p.Add(c => c.Title, "Aide"));

			var icon = cut.Find("i.fa.fa-info-circle");
			Assert.Equal("Aide", icon.GetAttribute("title"));

			cut.Render(p => p.Add(c => c.IsShown, false));
			Assert.Empty(cut.FindAll("i"));
		}
	}
}
