using System;
using System.Runtime.Serialization;

namespace Mahjong.GameModel
{
	/// <summary>
	/// A level's record: games started and won, best time and best score.
	/// </summary>
	[DataContract]
	public class Statistic
	{
		[DataMember]
		public int GamesStart { get; set; }

		[DataMember]
		public int GamesWin { get; set; }

		[DataMember]
		public TimeSpan? BestTime { get; set; }

		[DataMember]
		public int BestScore { get; set; }
	}
}
