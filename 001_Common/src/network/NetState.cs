namespace network
{
	//对当前连接状态的描述
	//处于下列某个过渡状态：正在连接，正在断开
	//处于连接状态：已连接上
	//处于断开状态：未连接，请求连接失败，异常断开，被动断开
	/// <summary>
	/// 网络连接状态
	/// </summary>
	public enum NetState  : int
	{
		/// <summary>
		/// 已经连接
		/// </summary>
		State_Connected = 1,

		/// <summary>
		/// 请求连接失败
		/// </summary>
		State_ConnectFailed         = 4,

		///<summary>
		///异常断开
		///</summary>
		State_DisconRecvErr = 0x0010,

		/// <summary>
		/// 异常断开
		/// </summary>
		State_DisconSendErr = 0x0040,

		/// <summary>
		/// 主动断开
		/// </summary>
		State_ManualDiscon = 0x0080
	}
}
