/*
 * Checks that SelectInput<string> renders one option per Datas item showing Affichage, marks the
 * option matching Value as selected, and on change binds the item's Value, calls OnChange and
 * waits for OnChangeAsync; StartEmptyValue and Disabled are also checked.
 */
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class SelectInputTests : BunitContext
	{
		/// <summary>
		/// Shared by both checks; each Value differs from its Affichage text, so the assertions can
		/// tell the bound value from the displayed one.
		/// </summary>
		static readonly List<SelectInput<string>.SelectInputItem> Villes = new()
		{
			new() { Value = "paris", Affichage = "Paris" },
			new() { Value = "lyon", Affichage = "Lyon" },
		};

		[Fact]
		public async Task ChoosingOptionBindsTypedValueAndAwaitsOnChangeAsync()
		{
			string? bound = null;
			var pending = new TaskCompletionSource();
			int changes = 0, asyncChanges = 0;
			var cut = this.Render<SelectInput<string>>(p => p
				.Add(c => c.Datas, Villes)
				.Add(c => c.Value, "lyon")
				.Add(c => c.ValueChanged, (string? v) => bound = v)
				.Add(c => c.OnChange, () => changes++)
				.Add(c => c.OnChangeAsync, () => { asyncChanges++; return pending.Task; }));

			var options = cut.FindAll("option");
			Assert.Equal(new[] { "Paris", "Lyon" }, options.Select(o => o.TextContent));
			Assert.Equal(new[] { false, true }, options.Select(o => o.HasAttribute("selected")));

			// The option's own value attribute is sent back, whatever form the component gives it;
			// the change stays pending until the OnChangeAsync task completes.
			var change = cut.Find("select").ChangeAsync(new() { Value = options[0].GetAttribute("value") });
			Assert.False(change.IsCompleted);
			pending.SetResult();
			await change;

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
