/*
 * A player's name, score and date, all three marked for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Mahjong.Common
{
	[DataContract]
	public class ScoreRecord
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int Score { get; set; }

		[DataMember]
		public DateTime Date { get; set; }
	}
}
