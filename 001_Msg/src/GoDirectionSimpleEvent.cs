/*
 * Controls a direction arrow: animator triggers show and hide it, Inspector events fire at the
 * start and end of each, and two methods move it to sit on a target square. Awake stores the
 * starting local position. HideDirectionEnd puts the arrow back there before raising its event,
 * which undoes any placement made by checkIsStairs or checkMasu.
 */
using UnityEngine;

public class GoDirectionSimpleEvent : SimpleEventBase
{
	public UnityEngine.Events.UnityEvent showDirectionStartEvent;

	public UnityEngine.Events.UnityEvent hideDirectionStartEvent;

	public UnityEngine.Events.UnityEvent showDirectionEndEvent;

	public UnityEngine.Events.UnityEvent hideDirectionEndEvent;

	private Vector3 defaultPosition;

	public override void Awake()
	{
		base.Awake();
		defaultPosition = base.transform.localPosition;
	}

	public void ShowDirection()
	{
		if ((bool)animator)
		{
			animator.SetTrigger("Show");
		}
	}

	public void HideDirection()
	{
		// Skips the trigger while the hide state is already playing, so a repeated call does not
		// queue another Hide.
		if ((bool)animator && !animator.GetCurrentAnimatorStateInfo(0).IsName("DirectionArrawHide"))
		{
			animator.SetTrigger("Hide");
		}
	}

	public void ShowDirectionStart()
	{
		if (showDirectionStartEvent != null)
		{
			showDirectionStartEvent.Invoke();
		}
	}

	public void HideDirectionStart()
	{
		if (hideDirectionStartEvent != null)
		{
			hideDirectionStartEvent.Invoke();
		}
	}

	public void ShowDirectionEnd()
	{
		if (showDirectionEndEvent != null)
		{
			showDirectionEndEvent.Invoke();
		}
	}

	public void HideDirectionEnd()
	{
		SetLocalPosition();
		if (hideDirectionEndEvent != null)
		{
			hideDirectionEndEvent.Invoke();
		}
	}

	public void checkIsStairs(Masu currentMasu, Masu nextMasu)
	{
		// Nothing moves when the next square is lower; otherwise the arrow is raised only for
		// squares whose object name contains Stairs or Ladder.
		if (nextMasu.GetPosition().y < currentMasu.GetPosition().y)
		{
			return;
		}
		if (nextMasu.gameObject.name.Contains("Stairs") || nextMasu.gameObject.name.Contains("Ladder"))
		{
			base.gameObject.transform.localPosition = new Vector3(defaultPosition.x, nextMasu.GetPosition().y + GameMainParameter.Instance.GoDirectionHighOffsetWhenOnStairs, defaultPosition.z);
		}
	}

	public void checkMasu(Masu nextMasu, GoDirection direction)
	{
		Vector3 position = nextMasu.GetPosition();
		// Height is the next square's y plus the stairs offset, applied first as a local position.
		base.gameObject.transform.localPosition = new Vector3(defaultPosition.x, nextMasu.GetPosition().y + GameMainParameter.Instance.GoDirectionHighOffsetWhenOnStairs, defaultPosition.z);
		// Next, world x and z are set to the square's, and the local y is reused as the world y.
		base.gameObject.transform.position = new Vector3(position.x, base.gameObject.transform.localPosition.y, position.z);
		// Finally the arrow shifts one world unit toward the move direction: Up is +z, Down -z,
		// Left -x and Right +x. Any other value leaves it on the square.
		switch (direction)
		{
		case GoDirection.Up:
			base.gameObject.transform.position += Vector3.forward;
			break;
		case GoDirection.Down:
			base.gameObject.transform.position += Vector3.back;
			break;
		case GoDirection.Left:
			base.gameObject.transform.position += Vector3.left;
			break;
		case GoDirection.Right:
			base.gameObject.transform.position += Vector3.right;
			break;
		}
	}

	public void SetLocalPosition()
	{
		base.transform.localPosition = defaultPosition;
	}
}
