/// <summary>
/// Declares three callback delegate types, one carrying a string error code.
/// </summary>
public delegate void CallbackFail();
public delegate void CallbackFailWithParam(string error_code);
public delegate void CallbackSuccess();
