/*
 * Developer console that runs when the input is submitted. The text is split on spaces, and with
 * at least two tokens a first token containing "level" sets the player's level, while one
 * containing "money" adds gold; both use the integer second token.
 */
using System;
using UnityEngine;

public class UI_CMD : MonoBehaviour
{
	private UIInput m_Input;

	private void Awake()
	{
		this.m_Input = TCommonFunc.FindChildInObject(base.gameObject, "Input").GetComponent<UIInput>();
		EventDelegate.Set(this.m_Input.onSubmit, delegate
		{
			string[] arrTokens = this.m_Input.text.Split(new char[]
			{
				' '
			});
			if (arrTokens.Length < 2)
			{
				return;
			}
			// Matching is case-insensitive and by substring, so a token containing both words runs
			// both commands. A non-integer second token does nothing.
			if (arrTokens[0].ToLower().Contains("level"))
			{
				int iLevel = 0;
				if (int.TryParse(arrTokens[1], out iLevel))
				{
					// m_iExp is set to a fixed value before SetLevel is called; for example "level
					// 20" does both.
					UserInfo.Data.m_iExp = 40000000;
					Singleton<MsgManager>.Instance.SetLevel(iLevel);
				}
			}
			if (arrTokens[0].ToLower().Contains("money"))
			{
				int iGold = 0;
				if (int.TryParse(arrTokens[1], out iGold))
				{
					Singleton<MsgManager>.Instance.AddGold("自测", iGold);
				}
			}
		});
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
