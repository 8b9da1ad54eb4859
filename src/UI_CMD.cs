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
			string text = this.m_Input.text;
			string[] array = text.Split(new char[]
			{
				' '
			});
			if (array.Length < 2)
			{
				return;
			}
			// Matching is case-insensitive and by substring, so a token containing both words runs
			// both commands. A non-integer second token does nothing.
			if (array[0].ToLower().Contains("level"))
			{
				int num = 0;
				if (int.TryParse(array[1], out num))
				{
					// m_iExp is set to a fixed value before SetLevel is called; for example "level
					// 20" does both.
					UserInfo.Data.m_iExp = 40000000;
					Singleton<MsgManager>.Instance.SetLevel(num);
				}
			}
			if (array[0].ToLower().Contains("money"))
			{
				int num2 = 0;
				if (int.TryParse(array[1], out num2))
				{
					Singleton<MsgManager>.Instance.AddGold("自测", num2);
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
