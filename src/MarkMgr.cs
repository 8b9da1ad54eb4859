/*
 * Keeps numeric badges on registered UI buttons in step with game counts. Callers register a
 * NumMarkAttr per button; counts come from summed aquarium capacity, new achievements, fish book
 * completions or box keys. A badge is instantiated on demand, shows the count capped at 99 and is
 * destroyed when the count drops to zero. Update runs only after ReStart enables the component: it
 * polls aquarium capacity every 1.5 seconds and pulses the scale of Achievement and FishBook
 * buttons that show a badge.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One badge slot: goParent is the button that carries it and gets the pulse scale, vBornPos is the
/// badge's local position, and bAlive is true while a positive count is shown.
/// </summary>
public class NumMarkAttr
{
	public bool bAlive;
	
	public NumMarkType eType;
	
	public GameObject goParent;
	
	public Vector3 vBornPos;
	
	public GameObject goMark;
	
	public UILabel lblCount;
}
public class MarkMgr : MonoBehaviour
{
	private static MarkMgr _instance;
	
	private List<QuestDataAndParam> listQuestData = new List<QuestDataAndParam>();
	
	private QuestDataAndParam itemData;
	
	private string strCategory;
	
	private string strCondition;
	
	private float fCalTime;
	
	private List<NumMarkAttr> _listAttr = new List<NumMarkAttr>();
	
	private int _attrCount;
	
	private NumMarkAttr _attrItem;
	
	/// <summary>
	/// Seconds between aquarium capacity polls in Update.
	/// </summary>
	private float fReTime = 1.5f;
	
	private float _fElapsedTime;
	
	/// <summary>
	/// Flips every 0.5 seconds, so the pulse runs for half a second and pauses for half a second.
	/// </summary>
	private bool _bScaleAni;
	
	private bool _bScaleUp;
	
	/// <summary>
	/// Shared by every pulsing button, so they all scale in step.
	/// </summary>
	private Vector3 _v3BtnScale = Vector3.one;
	
	private NumMarkType[] _eTypeRewardAnim = new NumMarkType[]
	{
		NumMarkType.Achievement,
		NumMarkType.FishBook
	};
	
	/// <summary>
	/// Starts at 0 and only ever rises.
	/// </summary>
	private int _iAquariumLastMaxCount;
	
	public static MarkMgr Instance
	{
		get
		{
			return _instance;
		}
	}
	
	private void Awake()
	{
		_instance = this;
		// Disabled until ReStart, so Update does not poll or animate before marks are rebuilt.
		base.enabled = false;
	}
	
	private void OnDestroy()
	{
		_instance = null;
	}
	
	public void RefreshQuestMark()
	{
		listQuestData = QuestInfo.Instance.GetQuestList_Running();
		int count = listQuestData.Count;
		for (int i = 0; i < count; i++)
		{
			itemData = listQuestData[i];
			strCategory = itemData.m_data.m_strCategory;
			strCondition = itemData.m_data.m_strPerformCondition;
			switch (strCategory)
			{
			case "aquarium":
				break;
			case "box":
				break;
			case "combo":
				break;
			case "dragging":
				break;
			case "fishing":
				break;
			case "fishsize":
				break;
			case "gold":
				break;
			case "equip":
				break;
			case "rangein":
				break;
			case "rangeout":
				break;
			case "raredown":
				break;
			case "rareup":
				break;
			case "timeup":
				break;
			case "timedown":
				break;
			case "skills":
				break;
			case "stun":
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// A repeated registration of the same record is ignored.
	/// </summary>
	public void Sign_NumMark(NumMarkAttr attr)
	{
		if (!_listAttr.Contains(attr))
		{
			_listAttr.Add(attr);
		}
	}
	
	public void SetAlive_NumMarkUp(NumMarkType eType)
	{
		_SetAlive_NumMark(eType, true);
	}
	
	public void SetAlive_NumMarkDown(NumMarkType eType)
	{
		_SetAlive_NumMark(eType, false);
	}
	
	/// <summary>
	/// Up creates a missing badge before reading the count, so a zero count creates it and then
	/// destroys it; Down only refreshes a badge that already exists. A count of 150 displays as 99.
	/// </summary>
	private void _SetAlive_NumMark(NumMarkType eType, bool bUP)
	{
		int count = _listAttr.Count;
		for (int i = 0; i < count; i++)
		{
			NumMarkAttr numMarkAttr = _listAttr[i];
			if (eType != numMarkAttr.eType)
			{
				continue;
			}
			if (bUP)
			{
				if (numMarkAttr.goMark == null)
				{
					numMarkAttr.goMark = _CreateNumMark(numMarkAttr.goParent.transform, numMarkAttr.vBornPos);
					numMarkAttr.goMark.name = numMarkAttr.goParent.name.ToString();
					numMarkAttr.lblCount = numMarkAttr.goMark.GetComponent<UILabel>();
				}
				int markCount = GetCount(eType);
				markCount = Mathf.Min(markCount, 99);
				if (markCount <= 0)
				{
					// A destroyed badge compares equal to null afterwards, so a later Up builds a
					// new one.
					Object.Destroy(numMarkAttr.goMark);
					numMarkAttr.bAlive = false;
					continue;
				}
				numMarkAttr.lblCount.text = markCount.ToString();
				numMarkAttr.bAlive = true;
			}
			else if (numMarkAttr.goMark != null)
			{
				int markCount = GetCount(eType);
				markCount = Mathf.Min(markCount, 99);
				if (markCount <= 0)
				{
					Object.Destroy(numMarkAttr.goMark);
					numMarkAttr.bAlive = false;
				}
				else
				{
					numMarkAttr.lblCount.text = markCount.ToString();
					numMarkAttr.bAlive = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Types outside the four cases yield 0, which removes their badges.
	/// </summary>
	private int GetCount(NumMarkType eType)
	{
		int result = 0;
		switch (eType)
		{
		case NumMarkType.Aquarium:
			result = CalcuAquariumMax();
			break;
		case NumMarkType.Achievement:
			result = CalcuAchievementComplete();
			break;
		case NumMarkType.TreasureChest:
			result = CalcuTreasureChestKey();
			break;
		case NumMarkType.FishBook:
			result = CalcuFishBookComplete();
			break;
		default:
			break;
		}
		return result;
	}
	
	private GameObject _CreateNumMark(Transform tmParent, Vector3 vPos)
	{
		var resource = Resources.Load("UI/Common/NumMarkTest") as GameObject;
		var gameObject = (GameObject)Object.Instantiate(resource);
		var transform = gameObject.transform;
		transform.parent = tmParent;
		transform.localPosition = vPos;
		transform.localScale = Vector3.one;
		return gameObject;
	}
	
	/// <summary>
	/// Same steps as _CreateNumMark, open to callers that place badges without a registered record.
	/// </summary>
	public static GameObject CreateNumMark(Transform tmParent, Vector3 vPos)
	{
		var resource = Resources.Load("UI/Common/NumMarkTest") as GameObject;
		var gameObject = (GameObject)Object.Instantiate(resource);
		var transform = gameObject.transform;
		transform.parent = tmParent;
		transform.localPosition = vPos;
		transform.localScale = Vector3.one;
		return gameObject;
	}
	
	private void Update()
	{
		// Accumulated time must exceed 1.5, and is then reset to 0, not carried over.
		fCalTime += Time.deltaTime;
		if (fCalTime > fReTime)
		{
			fCalTime = 0f;
			AutoCalcu_AquariumNewMax();
		}
		UpdateAnimTime();
		UpdateRewardBtnAnim();
	}
	
	private void UpdateRewardBtnAnim()
	{
		_attrCount = _listAttr.Count;
		for (int i = 0; i < _attrCount; i++)
		{
			_attrItem = _listAttr[i];
			// Skips records without a visible badge and records whose button is inactive.
			if (!_attrItem.bAlive || !_attrItem.goParent.activeInHierarchy)
			{
				continue;
			}
			for (int j = 0; j < _eTypeRewardAnim.Length; j++)
			{
				if (_attrItem.eType == _eTypeRewardAnim[j])
				{
					_attrItem.goParent.transform.localScale = _v3BtnScale;
				}
			}
		}
	}
	
	private void UpdateAnimTime()
	{
		_fElapsedTime += Time.deltaTime;
		if (_fElapsedTime > 0.5f)
		{
			_fElapsedTime = 0f;
			_bScaleAni = !_bScaleAni;
		}
		if (_bScaleAni)
		{
			UpdateAniScale(0.5f);
		}
	}
	
	/// <summary>
	/// At speed 0.5 per second the scale climbs from 1 to 1.05 in about 0.1 seconds, is clamped
	/// there and reverses, then is clamped at 1 and climbs again.
	/// </summary>
	private void UpdateAniScale(float fSpeed)
	{
		if (_bScaleUp)
		{
			_v3BtnScale += Vector3.one * (Time.deltaTime * fSpeed);
		}
		else
		{
			_v3BtnScale -= Vector3.one * (Time.deltaTime * fSpeed);
		}
		if (_v3BtnScale.x > 1.05f)
		{
			_bScaleUp = false;
			_v3BtnScale = new Vector3(1.05f, 1.05f, 1f);
		}
		else if (_v3BtnScale.x < 1f)
		{
			_bScaleUp = true;
			_v3BtnScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// Only an increase in total capacity refreshes the aquarium badge; a decrease leaves it as is.
	/// The first poll fires whenever capacity is above 0.
	/// </summary>
	private void AutoCalcu_AquariumNewMax()
	{
		int maxCount = CalcuAquariumMax();
		if (maxCount > _iAquariumLastMaxCount)
		{
			_iAquariumLastMaxCount = maxCount;
			SetAlive_NumMarkUp(NumMarkType.Aquarium);
		}
	}
	
	/// <summary>
	/// Sums the max count of each of the user's aquariums; an empty list gives 0.
	/// </summary>
	private int CalcuAquariumMax()
	{
		List<string> userAqua = UserInfo.m_AquaData.GetUserAqua();
		int count = userAqua.Count;
		int maxCount = 0;
		for (int i = 0; i < count; i++)
		{
			maxCount += UserInfo.m_AquaData.GetMaxCount(userAqua[i]);
		}
		return maxCount;
	}
	
	private int CalcuFishBookComplete()
	{
		return FishBookInfo.Instance.GetNewCompleteCount();
	}
	
	private int CalcuAchievementComplete()
	{
		return AchievementInfo.GetNewAchieveCount();
	}
	
	private int CalcuTreasureChestKey()
	{
		int keyCount = 0;
		keyCount += UserInfo.Data.m_iBoxKey_King;
		keyCount += UserInfo.Data.m_iBoxKey_Silver;
		return keyCount + UserInfo.Data.m_iBoxKey_Copper;
	}
	
	/// <summary>
	/// Destroys the badge objects but keeps registrations and their bAlive flags.
	/// </summary>
	public void ClearForClear()
	{
		int count = _listAttr.Count;
		for (int i = 0; i < count; i++)
		{
			NumMarkAttr numMarkAttr = _listAttr[i];
			if (numMarkAttr.goMark != null)
			{
				Object.Destroy(numMarkAttr.goMark);
			}
		}
	}
	
	/// <summary>
	/// Turns Update on and rebuilds every registered badge straight from the current counts,
	/// whether or not it existed before.
	/// </summary>
	public void ReStart()
	{
		base.enabled = true;
		int count = _listAttr.Count;
		for (int i = 0; i < count; i++)
		{
			NumMarkAttr numMarkAttr = _listAttr[i];
			int markCount = 0;
			switch (numMarkAttr.eType)
			{
			case NumMarkType.Aquarium:
				markCount = CalcuAquariumMax();
				break;
			case NumMarkType.Achievement:
				markCount = CalcuAchievementComplete();
				break;
			case NumMarkType.TreasureChest:
				markCount = CalcuTreasureChestKey();
				break;
			case NumMarkType.FishBook:
				markCount = CalcuFishBookComplete();
				break;
			}
			if (markCount > 0)
			{
				numMarkAttr.bAlive = true;
				if (numMarkAttr.goMark == null)
				{
					numMarkAttr.goMark = _CreateNumMark(numMarkAttr.goParent.transform, numMarkAttr.vBornPos);
					numMarkAttr.goMark.name = numMarkAttr.goParent.name.ToString();
					numMarkAttr.lblCount = numMarkAttr.goMark.GetComponent<UILabel>();
				}
				// Clamped only for display, after the positive check has already set bAlive.
				markCount = Mathf.Min(markCount, 99);
				numMarkAttr.lblCount.text = markCount.ToString();
			}
			else
			{
				numMarkAttr.bAlive = false;
				if (numMarkAttr.goMark != null)
				{
					Object.Destroy(numMarkAttr.goMark);
				}
			}
		}
	}
}
