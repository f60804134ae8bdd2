using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class SelectInputTests : BunitContext
	{
		static readonly List<SelectInput<string>.SelectInputItem> Villes = new()
		{
			new() { Value = "paris", Affichage = "Paris" },
			new() { Value = "lyon", Affichage = "Lyon" },
		};

		[Fact]
		public void ChoosingOptionBindsTypedValueAndCallsOnChange()
		{
			string? bound = null;
			int changes = 0, asyncChanges = 0;
			var cut = this.Render<SelectInput<string>>(p => p
				.Add(c => c.Datas, Villes)
				.Add(c => c.Value, "lyon")
				.Add(c => c.ValueChanged, (string? v) => bound = v)
				.Add(c => c.OnChange, () => changes++)
				.Add(c => c.OnChangeAsync, () => { asyncChanges++; return Task.CompletedTask; }));

			var options = cut.FindAll("option");
			Assert.Equal(new[] { "Paris", "Lyon" }, options.Select(o => o.TextContent));
			Assert.Equal(new[] { false, true }, options.Select(o => o.HasAttribute("selected")));

			cut.Find("select").Change(options[0].GetAttribute("value"));

			Assert.Equal("paris", bound);
			Assert.Equal((1, 1), (changes, asyncChanges));
		}

		[Fact]
		public void StartEmptyValueAddsEmptyFirstOptionAndDisabledDisablesSelect()
		{
			var cut = this.Render<SelectInput<string>>(p => p.Add(c => c.Datas, Villes).Add(c => c.StartEmptyValue, true));
			Assert.Equal(new[] { "", "Paris", "Lyon" }, cut.FindAll("option").Select(o => o.TextContent));
			Assert.False(cut.Find("select").HasAttribute("disabled"));

			cut.Render(p => p.Add(c => c.Disabled, true));
			Assert.True(cut.Find("select").HasAttribute("disabled"));
		}
	}
}
