using UnityEngine;

/// <summary>
/// Attaching this script to a collider allows you to perform dragging operations even when using a touch-screen,
/// as it passes the drag delta to the specified target transform. This doesn't actually move the component itself,
/// so you can attach it on things like UI labels.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag Card")]
public class UIDragCard : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	/// <summary>
	/// Target object whose position will be moved when the object with this script is dragged around.
	/// </summary>

	public Transform target;

	/// <summary>
	/// Scale applied to the drag delta. Set X or Y to 0 to restrict dragging to only one axis.
	/// </summary>

	public Vector3 scale = Vector3.one;

	/// <summary>
	/// How much momentum gets applied when the drag operation ends.
	/// </summary>

	public float momentumAmount = 35f;

	/// <summary>
	/// Effect to apply when dragging.
	/// </summary>

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	/// <summary>
	/// How much the content should be dragged when the item is being scrolled via a scroll wheel.
	/// </summary>

	public float scrollWheelFactor = 0.25f;

	/// <summary>
	/// Whether to restrict the drag to be within the panel.
	/// </summary>

	public bool restrictWithinPanel = false;

	Plane mPlane;
	Vector3 mLastPos;
	Vector3 mMomentum = Vector3.zero;
	UIPanel mPanel;
	bool mPressed = false;
	float mScroll = 0f;
	Bounds mBounds;

	void FindPanel ()
	{
		mPanel = (target != null) ? UIPanel.Find(target.transform, false) : null;

		// If a panel can't be found, we can't restrict movement within it
		if (mPanel == null) { restrictWithinPanel = false; }
	}

	void OnPress (bool pressed)
	{
		if (!HeaderMenu.CanDrawOtherGUI() || GameManager.buttonPressCountdown > 0)
			return;

		if ((Gameplay.Instance != null) &&
			(Gameplay.Instance.blockedInput || Gameplay.Instance.blockedInputCountdown > 0))
			return;

		if (enabled && NGUITools.GetActive(gameObject) && target != null)
		{

			mPressed = pressed;

			if (pressed)
			{
				// When it's pressed, find the panel we'll be dragging the content of
				if (restrictWithinPanel && mPanel == null)
					FindPanel();

				if (restrictWithinPanel)
					mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

				// Ensure that we won't be dragging this object anymore
				mMomentum = Vector3.zero;
				mScroll = 0f;

				// Remove all dampened springs
				SpringPosition sp = target.GetComponent<SpringPosition>();
				if (sp != null) sp.enabled = false;

				mLastPos = UICamera.lastHit.point;

				Transform trans = UICamera.currentCamera.transform;
				mPlane = new Plane((mPanel != null ? mPanel.cachedTransform.rotation : trans.rotation) * Vector3.back, mLastPos);
			}
			else if (restrictWithinPanel &&
				mPanel.clipping != UIDrawCall.Clipping.None &&
				dragEffect == DragEffect.MomentumAndSpring)
			{
				mPanel.ConstrainTargetToBounds(target, ref mBounds, false);
			}
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (!HeaderMenu.CanDrawOtherGUI() || GameManager.buttonPressCountdown > 0)
			return;

		if ((Gameplay.Instance != null) &&
			(Gameplay.Instance.blockedInput || Gameplay.Instance.blockedInputCountdown > 0))
			return;

		if (enabled && NGUITools.GetActive(gameObject) && target != null)
		{
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

			Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			float dist = 0f;

			if (mPlane.Raycast(ray, out dist))
			{
				Vector3 currentPos = ray.GetPoint(dist);
				Vector3 offset = currentPos - mLastPos;
				mLastPos = currentPos;

				if (offset.x != 0f || offset.y != 0f)
				{
					offset = target.InverseTransformDirection(offset);
					offset.Scale(scale);
					offset = target.TransformDirection(offset);
				}

				// Adjust the momentum
				if (dragEffect != DragEffect.None)
					mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);

				// Move the target directly
				if (restrictWithinPanel)
				{
					Vector3 before = target.localPosition;
					target.position += offset;

					mBounds.center = mBounds.center + (target.localPosition - before);

					if (dragEffect != DragEffect.MomentumAndSpring &&
						mPanel.clipping != UIDrawCall.Clipping.None &&
						mPanel.ConstrainTargetToBounds(target, ref mBounds, true))
					{
						mMomentum = Vector3.zero;
						mScroll = 0f;
					}
				}
				else
				{
					target.position += offset;
				}
			}
		}
	}

	void LateUpdate ()
	{
		if (!HeaderMenu.CanDrawOtherGUI() || GameManager.buttonPressCountdown > 0)
			return;

		if ((Gameplay.Instance != null) &&
			(Gameplay.Instance.blockedInput || Gameplay.Instance.blockedInputCountdown > 0))
			return;

		float delta = RealTime.deltaTime;

		if (target == null)
			return;

		if (mPressed)
		{
			// Remove all dampened springs
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;

			mScroll = 0f;
		}
		else if (mScroll != 0f)
		{
			mMomentum += scale * (-mScroll * 0.05f);
			mScroll = Mathf.Lerp(mScroll, 0f, delta * 20f);

			if (mMomentum.magnitude > 0.0001f)
			{
				if (mPanel == null)
					FindPanel();

				if (mPanel != null)
				{
					target.position += NGUIMath.SpringDampen(ref mMomentum, 9f, delta);

					if (restrictWithinPanel && mPanel.clipping != UIDrawCall.Clipping.None)
					{
						mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

						if (!mPanel.ConstrainTargetToBounds(target, ref mBounds, dragEffect == DragEffect.None))
						{
							SpringPosition sp = target.GetComponent<SpringPosition>();
							if (sp != null) sp.enabled = false;
						}
					}
					return;
				}
			}
			else
			{
				mScroll = 0f;
			}
		}

		NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
	}

	void OnScroll (float delta)
	{
		if (!HeaderMenu.CanDrawOtherGUI() || GameManager.buttonPressCountdown > 0)
			return;

		if ((Gameplay.Instance != null) &&
			(Gameplay.Instance.blockedInput || Gameplay.Instance.blockedInputCountdown > 0))
			return;

		if (enabled && NGUITools.GetActive(gameObject))
		{
			// If the wheel changes direction, wipe out the momentum
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;

			mScroll += delta * scrollWheelFactor;
		}
	}
}
