namespace ServerLogicCP
{
	/// <summary>
	/// Тип запроса
	/// </summary>
	public enum RequestType
	{
		/// <summary>
		/// Declaration order sets the numeric values: CheckLicenseInfo is 0, GetLicenseUsage is 1.
		/// </summary>
		CheckLicenseInfo,
		GetLicenseUsage
	}
}
