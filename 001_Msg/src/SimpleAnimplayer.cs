/// <summary>
/// On start it plays OnStartPlayAnimationName if set. When RanplayList has entries, each
/// AnimationEndEvent then plays a random entry from it. OnEnable runs the base Start again,
/// re-raising StartEvent.
/// </summary>
public class SimpleAnimplayer : SimpleEventBase
{
	public string OnStartPlayAnimationName;

	public string[] RanplayList;

	public override void Start()
	{
		StartEvent.AddListener(delegate
		{
			if ((bool)animator && OnStartPlayAnimationName.Length > 0)
			{
				animator.Play(OnStartPlayAnimationName);
			}
			if (RanplayList.Length != 0)
			{
				AnimationEndEvent.AddListener(PlayRandomAnimOnEnd);
			}
		});
		base.Start();
	}

	public void PlayRandomAnimOnEnd()
	{
		animator.Play(RanplayList[UnityEngine.Random.Range(0, RanplayList.Length)]);
	}

	public void OnEnable()
	{
		base.Start();
	}
}
