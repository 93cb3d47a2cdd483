/*
 * Plain record for one MasuType entry: its kind, the training-point range, fragment and event
 * multipliers, stat-down values, and whether special events may occur. Nothing here computes from
 * these fields.
 */
using UnityEngine;

public class IkuseiMasuList
{
	public class MasuList
	{
		//ID
		public int m_ID;

		//マス目の種類
		public MasuType masuType;
		//修行ポイント加算最小値
		public int MinValue;
		//修行ポイント加算最大値
		public int MaxValue;
        //かけらメーター倍率
        public int FragmentMagnification;
        //通常イベント倍率
		public int NormalEventMagnification;
        //仲間イベント倍率
		public int FriendEventMagnification;
        //仲間反応を受けやすい
		public bool AllowFriendReactionMagnification;

        //成長値減少値
        public int PreportyDownValues;
        //成長値減少した値となる基礎ステ値
        public int PreportyDownAmount;
        
        //スペシャルイベントを起こせるか
        public bool AllowSpecialEvent;
        //スペシャルイベント倍率
        public int SpecialEventMagnification;
    }
}
