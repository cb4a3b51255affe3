/// <summary>
/// The server's answer: its named response tables.
/// </summary>
public class FinalServerResponse {

	public respons ServerResponse;
}
