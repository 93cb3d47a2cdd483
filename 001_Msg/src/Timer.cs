/*
 * Named countdowns keyed by tag, measured in seconds against scaled or unscaled time, or in
 * frames. Each tag holds one Info value, so setting a tag by seconds or by frames replaces
 * whatever it held. A tag with no entry reads as already ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class Timer<T>
{
	/// <summary>
	/// A struct, so any change must be written back into the dictionary, as ResetTimer and
	/// ExtendTime do.
	/// </summary>
	public struct Info
	{
		public float EndTime;
		public float Seconds;
		public bool IsUnscaled;
		public int EndFrame;
		public int frameCount;
		public bool IsEndTime
		{
			get
			{
				return EndTime <= (IsUnscaled ? Time.unscaledTime : Time.time);
			}
		}
		public float TimeProgress
		{
			get
			{
				if (!IsEndTime)
				{
					float t = EndTime - (IsUnscaled ? Time.unscaledTime : Time.time);
					// With Seconds 4 and 1 second left, progress is 1 - 1/4 = 0.75. A zero length
					// has already ended and returns 1.
					return 1.0f - t / Seconds;
				}
				return 1.0f;
			}
		}
		public bool IsEndFrame
		{
			get
			{
				return EndFrame <= Time.frameCount;
			}
		}
		public float FrameProgress
		{
			get
			{
				if (!IsEndFrame)
				{
					// With frameCount 10 and 5 frames left, progress is 1 - 5/10 = 0.5.
					return 1 - ((float)(EndFrame - Time.frameCount) / frameCount);
				}
				return 1.0f;
			}
		}
	}

	Dictionary<T, Info> timers_ = new Dictionary<T, Info>();
	public Info this[T tag]
	{
		// Throws KeyNotFoundException for an unknown tag; check Contains first.
		get { return timers_[tag]; }
	}

	public bool Contains(T tag)
	{
		return timers_.ContainsKey(tag);
	}

	/// <summary>
	/// 時間管理を開始する
	/// </summary>
	/// <param name="tag">管理用の識別子</param>
	/// <param name="seconds">何秒か</param>
	/// <param name="isUnscaled">UnscaledTime を利用するかどうか</param>
	public void SetTimerWithSeconds(T tag, float seconds, bool isUnscaled = false)
	{
		var info = new Info()
		{
			Seconds = seconds,
			IsUnscaled = isUnscaled,
			EndTime = (isUnscaled ? Time.unscaledTime : Time.time) + seconds
		};
		if (timers_.ContainsKey(tag))
			timers_[tag] = info;
		else
			timers_.Add(tag, info);
	}

	public void SetTimer(T tag, float time, float seconds)
	{
		// Counts from the given time on scaled time, since IsUnscaled stays false.
		var info = new Info()
		{
			Seconds = seconds,
			EndTime = time + seconds
		};
		if (timers_.ContainsKey(tag))
			timers_[tag] = info;
		else
			timers_.Add(tag, info);
	}
	
	public void ResetTimer(T tag)
	{
		if (timers_.ContainsKey(tag)) {
			// 確実にＩｓＥｎｄにする
			var info = timers_[tag];
			info.EndTime = Time.time - 1;
			timers_[tag] = info;
		}
	}

	public void ExtendTime(T tag, float seconds)
	{
		if (timers_.ContainsKey(tag))
		{
			var info = timers_[tag];
			info.Seconds += seconds;
			// Both fields grow, so progress stays measured against the longer total.
			info.EndTime += seconds;
			timers_[tag] = info;
		}
	}

	/// <summary>
	/// タイマーが終了しているか取得
	/// </summary>
	/// <param name="tag">管理用の識別子</param>
	/// <returns>
	/// 終了していなければ false
	/// 終了していれば true
	/// タイマーが存在しなければ true
	/// </returns>
	public bool IsEndTime(T tag)
	{
		if (timers_.ContainsKey(tag))
		{
			return timers_[tag].IsEndTime;
		}
		return true;
	}

	public void SetFrame(T tag, int count)
	{
		// Leaves the time fields at zero, so the seconds check for this tag reads as ended.
		var info = new Info()
		{
			frameCount = count,
			EndFrame = Time.frameCount + count
		};
		if (timers_.ContainsKey(tag))
		{
			timers_[tag] = info;
		}
		else
		{
			timers_.Add(tag, info);
		}
	}

	public bool IsEndFrame(T tag)
	{
		if (timers_.ContainsKey(tag))
		{
			if (timers_[tag].IsEndFrame)
			{
				return true;
			}
			return false;
		}
		return true;
	}

	public void RemoveTime(T tag)
	{
		if (timers_.ContainsKey(tag))
		{
			timers_.Remove(tag);
		}
	}
}
