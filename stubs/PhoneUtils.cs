// Remplaçant de la bibliothèque PhoneUtils de l'éditeur (com.evrivo.lib.NetStandard.PhoneUtils), indisponible ici :
// seuls PhoneNumberFormatter.FormatePhoneNumber et InvalidPhoneNumberFormatException, utilisés par TelephoneInput,
// y figurent ; l'analyse et la mise en forme sont confiées au paquet libphonenumber-csharp.
using System;
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;
using PhoneNumbers;

namespace com.evrivo.lib.NetStandard.PhoneUtils
{
	public static class PhoneNumberFormatter
	{
		/// <summary>
		/// Mise au format international d'un numéro (région par défaut : France)
		/// </summary>
		/// <exception cref="InvalidPhoneNumberFormatException">Le texte n'est pas un numéro valide</exception>
		public static string FormatePhoneNumber(string phoneNumber)
		{
			var util = PhoneNumberUtil.GetInstance();
			PhoneNumber number;
			try
			{
				number = util.Parse(phoneNumber, "FR");
			}
			catch (NumberParseException ex)
			{
				throw new InvalidPhoneNumberFormatException(phoneNumber, ex);
			}
			if (!util.IsValidNumber(number))
			{ throw new InvalidPhoneNumberFormatException(phoneNumber); }
			return util.Format(number, PhoneNumberFormat.INTERNATIONAL);
		}
	}
}

namespace com.evrivo.lib.NetStandard.PhoneUtils.Exceptions
{
	public class InvalidPhoneNumberFormatException : Exception
	{
		public InvalidPhoneNumberFormatException(string phoneNumber, Exception? innerException = null)
			: base("Numéro de téléphone invalide : " + phoneNumber, innerException) { }
	}
}
