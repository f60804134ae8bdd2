// Remplaçant de la bibliothèque DateTimeUtils de l'éditeur (Com.Evrivo.Lib.DateTimeUtils), indisponible ici :
// seule l'extension GetNameMonth, utilisée par MonthInput, y figure.
using System.Globalization;

namespace Com.Evrivo.Lib.DateTimeUtils.Extensions
{
	public static class IntExtensions
	{
		/// <summary>
		/// Nom du mois (1 = janvier) dans la culture courante
		/// </summary>
		public static string GetNameMonth(this int month)
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
		}
	}
}
