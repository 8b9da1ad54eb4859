/*
 * Plays legacy Animation clips on given transforms from one persistent helper created on first use
 * under PreStart. Each play activates the object and runs the named clip, or the default clip when
 * the name is "Nil". When the animation stops it hides the object and invokes an optional
 * callback. Stop cancels every running play and leaves the objects as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_AnyCommand : MonoBehaviour
{
	#region Default

	static UI_AnyCommand _instance;
	/// <summary>
	/// AddComponent runs Awake at once, which sets _instance and requires PreStart to exist.
	/// </summary>
	public static UI_AnyCommand Instance {
		get 
		{
			if(_instance == null)
			{
				var go = new GameObject("UI_AnyCommand");
				go.AddComponent<UI_AnyCommand>();
			}
			return _instance;
		}
	}
	#endregion

	#region Instance Method

	List<Transform> m_cacheTm;

	void Awake()
	{
		_instance = this;
		transform.parent = PreStart.Instance.transform;
		DontDestroyOnLoad(gameObject);

		m_cacheTm = new List<Transform>();
	}

	public void Stop()
	{
		StopAllCoroutines();
	}

	public void PlayAnimation(Transform trans, string animName = "Nil", System.Action onPlayEnd = null)
	{
		StartCoroutine(PlayAnim(trans, animName, onPlayEnd));
	}

	public void PlayAnimation(Transform trans, string animName, float waitTime, System.Action onPlayEnd)
	{
		StartCoroutine(PlayAnim(trans, animName, waitTime, onPlayEnd));
	}

	/// <summary>
	/// A running PlayAnim for this transform is not cancelled; it ends at its next check and still
	/// runs its callback.
	/// </summary>
	public void StopAnimation(Transform trans)
	{
		if (trans.animation != null && trans.animation.isPlaying)
		{
			trans.animation.Stop();
		}

		trans.gameObject.SetActive(false);
	}

	/// <summary>
	/// A missing Animation or clip logs an error, and the callback never runs.
	/// </summary>
	IEnumerator PlayAnim(Transform trans, string animName = "Nil", System.Action onPlayEnd = null)
	{
		
		if(trans.animation == null)
		{
			Debug.LogError("not found Anim");
			yield break;
		}

		if(animName != "Nil")
		{
			if(trans.animation.GetClip(animName) == null)
			{
				Debug.LogError("not found Anim.Clip!!!");
				yield break;
			}
			
			trans.gameObject.SetActive(true);
			trans.animation.Play(animName);
		}else{
			
			trans.gameObject.SetActive(true);
			trans.animation.Play();
		}

		while(trans.animation.isPlaying)
		{
			yield return null;
		}

		trans.gameObject.SetActive(false);

		if(onPlayEnd != null) onPlayEnd();
	}

	/// <summary>
	/// The callback fires after waitTime whether or not the clip is done; for example, 0.5 on a
	/// two-second clip calls back at 0.5 s and hides the object at 2 s.
	/// </summary>
	IEnumerator PlayAnim(Transform trans, string animName, float waitTime, System.Action onPlayEnd)
	{
		
		if(trans.animation == null)
		{
			Debug.LogError("not found Anim");
			yield break;
		}

		if(animName != "Nil")
		{
			if(trans.animation.GetClip(animName) == null)
			{
				Debug.LogError("not found Anim.Clip!!!");
				yield break;
			}
			
			trans.gameObject.SetActive(true);
			trans.animation.Play(animName);
		}else{
			
			trans.gameObject.SetActive(true);
			trans.animation.Play();
		}

		yield return new WaitForSeconds(waitTime);
		if(onPlayEnd != null) onPlayEnd();

		while(trans.animation.isPlaying)
		{
			yield return null;
		}

		trans.gameObject.SetActive(false);
	}
	#endregion
}
