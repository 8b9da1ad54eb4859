/*
 * Base for list items that cache their game object and transform. SetParent attaches, centres and
 * activates an item, and rejects a null parent with a log message.
 */
using UnityEngine;

public class IViewItem : MonoBehaviour
{
	public GameObject mGo;
	public Transform mTm;
	
	public virtual void Awake()
	{
        if (mGo == null)
        {
            mGo = gameObject;
        }
        if (mTm == null)
        {
            mTm = transform;
        }
	}

	public void SetParent(Transform parent)
	{
        if(parent == null)
        {
            Debug.Log("ViewItem.Init->SetParent. Can't be Nil Parent.");
            return;
        }

        if (!mTm)
        {
            mTm = transform;
        }
        mTm.parent = parent;
        mTm.localPosition = Vector3.zero;
		mTm.localScale = Vector3.one;
        mGo.SetActive(true);
	}

	public virtual void Reset()
	{
		mGo = gameObject;
		mTm = transform;
	}
	
	public T GiveValue<T>(string name) where T : Component
	{
		GameObject tmp = GameObject.Find(name);
		// GameObject.Find searches the whole scene by name, and only among active objects, not
		// just this item's children; it returns null when nothing matches.
		return tmp != null ? tmp.gameObject.GetComponent<T>():null;
	}
}
