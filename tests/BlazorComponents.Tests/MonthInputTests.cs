/*
 * Checks that MonthInput lists month and year choices, preselects the bound date's month, and on
 * each select change reports the first day of the resulting month.
 */
using System.Globalization;
using com.evrivo.lib.BlazorComponents.Components.Inputs;

namespace com.evrivo.lib.BlazorComponents.Tests
{
	public class MonthInputTests : BunitContext
	{
		[Fact]
		public void ChoosingMonthOrYearBindsFirstDayOfThatMonth()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			var bound = new List<DateTime>();
			var cut = this.Render<MonthInput>(p => p.Add(c => c.Value, new DateTime(2024, 5, 17)).Add(c => c.ValueChanged, (DateTime d) => bound.Add(d)));

			var selects = cut.FindAll("select");
			Assert.Equal(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames.Take(12), selects[0].QuerySelectorAll("option").Select(o => o.TextContent));
			// The count Year + 10 - 1899 makes the range run from 1900 through ten years past the
			// current year.
			Assert.Equal(Enumerable.Range(1900, DateTime.UtcNow.Year + 10 - 1899).Select(y => y.ToString()), selects[1].QuerySelectorAll("option").Select(o => o.TextContent));
			Assert.Equal("May", selects[0].QuerySelector("option[selected]")!.TextContent);

			cut.FindAll("select")[0].Change("3");
			cut.FindAll("select")[1].Change("2000");

			// Day 17 is dropped: month 3 keeps year 2024, and then year 2000 keeps month March.
			Assert.Equal(new[] { new DateTime(2024, 3, 1), new DateTime(2000, 3, 1) }, bound);
		}
	}
}
