namespace lyaviy.lyavwo
{
	/// <summary>
	/// The lyaw family's product details, as ProductInfo implements them.
	/// </summary>
	internal interface lyawhb
	{
		global::System.Reflection.Assembly trcrpc { get; }

		global::System.DateTime trcrpd { get; }

		string trcrpe { get; }

		string trcrpf { get; }

		string trcrpg { get; }

		string trcrph { get; }

		string trcrpi { get; }
	}
}
