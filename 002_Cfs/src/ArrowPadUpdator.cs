/*
 * Turns a d-pad axis into an eight-way direction once per frame. It keeps the last eight rounded
 * inputs, so a straight direction is reported only after it has been held, while a diagonal or a
 * release takes effect at once.
 */
using UnityEngine;

public class ArrowPadUpdator : IArrowUpdator
{
    float lastUpdated_ = 0;

    public Vector2 Pos { get; private set; }
    public Vector2 QuickPos { get; private set; }
    public Vector2 RawPos { get; private set; }

    // 過去の方向ベクトルを持つ配列
	Vector2[] history_ = new Vector2[8];

	public ArrowPadUpdator()
	{
		return;
	}

    public void Update(Vector2 axis)
    {
        if(lastUpdated_ == Time.time)
            return;

        lastUpdated_ = Time.time;

        for(int i = history_.Length-1; i > 0; --i)
        {
            history_[i] = history_[i-1];
        }

        var round = new Vector2(Mathf.RoundToInt(axis.x), Mathf.RoundToInt(axis.y));

        RawPos = axis;
        QuickPos = round;

        history_[0] = round;

        if(round.x != 0 || round.y != 0)
        {
            if(round.y == 0)
            {
                int cx = 0;
                for(cx = 0; cx < history_.Length; ++cx)
                {
                    if(history_[cx] != round)
                        break;
                }
                // A straight direction needs the four newest entries to match. Holding right
                // leaves Pos unchanged for three frames and sets (1, 0) on the fourth, so moving
                // from (1, 1) to (1, 0) keeps reporting (1, 1) until then.
                if(cx >= 4)
                {
                    Pos = round;
                    return;
                }
            }
            else if(round.x == 0)
            {
                int cy = 0;
                for(cy = 0; cy < history_.Length; ++cy)
                {
                    if(history_[cy] != round)
                        break;
                }
                if(cy >= 4)
                {
                    Pos = round;
                    return;
                }
            }
            else
            {
                Pos = round;
                return;
            }
        }
        else
        {
            Pos = Vector2.zero;
        }
	}
}
