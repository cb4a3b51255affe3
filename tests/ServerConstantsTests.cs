/*
 * Checks the round trip of ServerConstants' text encryption, including non-ASCII characters, its
 * JSON helpers, and the rule for gang names.
 */
using Xunit;

public class ServerConstantsTests : TestBase
{
	[Fact]
	public void EncryptionRoundTripsTextAndJson()
	{
		const string text = "{\"PageName\":\"gw3d_LeadersBoard.aspx\",\"IMEI\":\"ünï 42\"}";
		string sealedText = ServerConstants.GetEncryptedText(text);
		Assert.NotEqual(text, sealedText);
		Assert.Equal(text, ServerConstants.GetDecryptedText(sealedText));
		var purchase = new Purchase { orderId = "GPA.1", productId = "cash_pack_2", purchaseState = 1 };
		// GetJSONFromObject's output is decrypted before parsing, so the test expects that output
		// to come back encrypted.
		var back = ServerConstants.GetValueFromJSON<Purchase>(ServerConstants.GetDecryptedText(ServerConstants.GetJSONFromObject(purchase)));
		Assert.Equal(("GPA.1", "cash_pack_2", 1), (back.orderId, back.productId, back.purchaseState));
	}

	[Fact]
	public void GangNamesAreOneToTwentyLettersDigitsDashesOrUnderscores()
	{
		foreach (string ok in new[] { "a", "Night_Hawks", "Iron-Rotors-9", new string('x', 20) })
			Assert.True(ServerConstants.ValidateGangName(ok), ok);
		// An empty name, 21 characters, a space, punctuation and an accented letter are all
		// refused.
		foreach (string bad in new[] { "", new string('x', 21), "Sky Vipers", "Red!", "Dé" })
			Assert.False(ServerConstants.ValidateGangName(bad), bad);
	}
}
