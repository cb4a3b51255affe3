using System.Collections.Generic;

/// <summary>
/// A call's status: message by ServerConstants.ResponceStatusCodes value.
/// </summary>
public class ResponseStatus {

	public Dictionary<int, string> info;
}
