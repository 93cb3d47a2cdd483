/*
 * Maps an analog stick to one of eight directions once per frame. Below a magnitude of 0.6, Pos is
 * zero; otherwise the stick angle picks a sector from angleThresholds.
 */
using UnityEngine;

public class ArrowStickUpdator : IArrowUpdator {

    public Vector2 Pos { get; private set; }
    public Vector2 QuickPos { get { return Pos; } }
    public Vector2 RawPos { get { return cur_; } }

	public static float Threshold = 0.6f;

	public static float angleBias = 10;	
	/// <summary>
	/// With angleBias at 10, diagonal sectors span 65° and straight ones 25°, so 15° gives (1, 1).
	/// Angles past 347.5 reach the 9999 entry, which wraps to index 0 (right). The array is built
	/// once, so later changes to angleBias don't alter it.
	/// </summary>
	public static float[] angleThresholds = new float[9]
	{
		22.5f - angleBias, 67.5f + angleBias, 112.5f - angleBias, 157.5f + angleBias, 
		202.5f - angleBias, 247.5f + angleBias, 292.5f - angleBias, 337.5f + angleBias, 
		9999
	};
	public static Vector2[] angleToVector = new Vector2[8]
	{
		new Vector2(1, 0),
		new Vector2(1, 1),
		new Vector2(0, 1),
		new Vector2(-1, 1),
		new Vector2(-1,0),
		new Vector2(-1, -1),
		new Vector2(0, -1),
		new Vector2(1, -1),
	};

	Vector2 cur_;
    float lastUpdated_ = 0;

	public ArrowStickUpdator()
	{
		return;
	}

    public void Update(Vector2 axis)
    {
        if(lastUpdated_ == Time.time)
            return;

        lastUpdated_ = Time.time;

        cur_ = axis;
		
		var rad = Mathf.Atan2(cur_.y, cur_.x);
		rad = Mathf.Repeat(rad, Mathf.PI*2);
		var mag = cur_.magnitude;

        Pos = Vector2.zero;
		if(mag > Threshold)
		{
			var deg = ((rad * 180 / Mathf.PI) + 360) % 360;

			for(int i = 0; i < 8+1; ++i)
			{
				if(deg <= angleThresholds[i])
				{
					Pos = angleToVector[i%8];
					break;
				}
			}
		}
    }
}
