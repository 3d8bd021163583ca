/*
 * Reads an event's index "i", with fallback 0, and, when "hand" exists, passes it to Load1 on the
 * DdzHand allocated with the instance.
 */
using LitJson;
using Debuger = C5.Debuger;
namespace Common
{
	public class DdzBackEvent
	{
		public int i { get; set; }

        public DdzHand hand = new DdzHand();

		public void Load(JsonData jsonData)
		{
			Debuger.Log ("DdzBackEvent   jsonData==="+jsonData);
			if (jsonData.HasValue("i")) {
				this.i = jsonData.TryGet<int>("i",0);
			}
			if (jsonData.HasValue("hand")) {
				hand.Load1 (jsonData ["hand"]);
			}
		}
	}
}
