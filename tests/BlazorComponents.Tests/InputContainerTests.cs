/*
 * Checks that InputContainer places its child content inside the InputContainer_content element
 * and labels it with Name, followed by " *" while Obligatoire is true and shown bare once
 * re-rendered with false.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class InputContainerTests : BunitContext
	{
		[Fact]
		public void LabelShowsNameMarkedWhenObligatoireAroundChildContent()
		{
			var cut = this.Render<InputContainer>(p => p.Add(c => c.Name, "Nom").Add(c => c.Obligatoire, true).AddChildContent("<input id=\"enfant\" />"));

			Assert.Equal("Nom *", cut.Find("label").TextContent);
			Assert.NotNull(cut.Find(".InputContainer_content #enfant"));

			cut.Render(p => p.Add(c => c.Obligatoire, false));
			Assert.Equal("Nom", cut.Find("label").TextContent);
		}
	}
}
