/*
 * Keeps a game-wide stack of pop-up panels, assigns their depths and drives the shared gray
 * background behind them. Push gives a new panel a depth ten above the current top and raises the
 * background if that panel wants one. Pop removes a panel and moves the background to the topmost
 * remaining panel that wants one. The back key reaches the top panel through Escape, and QueueSize
 * first drops entries whose panels were destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TinyPanelMgr : MonoBehaviour
{
	#region Default
	
	static TinyPanelMgr _instance;

	public static TinyPanelMgr Instance
	{
		get {
			if(_instance == null) {
				var go = new GameObject("@IOvOI");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<TinyPanelMgr>();
			}
			return _instance;
		}
	}
	#endregion
	
	#region Tiny UI Layer

	static int m_CurrPanelDepth = 0;
	static readonly int m_iDepthStart = 25;
	static List<ITinyPanel> list = new List<ITinyPanel>();
	
	/// <summary>
	/// Destroyed panels compare as false. Each one removed lowers the depth counter by 25, clamped
	/// to 0, so 45 becomes 20 and then 0.
	/// </summary>
	static void CheckStack() {
		for (var i = 0; i < list.Count; i++) {
			if (list[i].GetPanel() == false) {
				m_CurrPanelDepth -= m_iDepthStart;
				m_CurrPanelDepth = m_CurrPanelDepth < m_iDepthStart ? 0 : m_CurrPanelDepth;
				list.RemoveAt(i);
				i--;
				continue;
			}
		}
	}
	
	public static int QueueSize { get { CheckStack(); return list.Count; } }
	/// <summary>
	/// Throws on an empty stack, so check QueueSize first.
	/// </summary>
	public static ITinyPanel GetTop() { return list[list.Count-1]; }
	
	public static void Escape() {
		if(list.Count > 0) list[list.Count-1].OnTinyEscape();
	}
	
	public static void Pop(ITinyPanel tiny) {
		for(int i=list.Count-1; i>=0; i--) {
			if(list[i] == tiny) {
				list.RemoveAt(i);
				break;
			}
		}
		if(list.Count == 0) {
			ViewGrayBg.Instance.SetState(GrayBGState.Reset, -1);
		}else{
			
			var state = GrayBGState.Wait;
			var depth = -1;
			for(int i=list.Count-1; i>=0; i--) {
				if(list[i].CheckBgCollider())
				{
					state = GrayBGState.Up;
					depth = list[i].GetPanel().depth;
					ViewGrayBg.Instance.SetState(state, depth);
					
					break;
				}else{
					state = GrayBGState.Down;
					depth = -1;
				}
			}
			ViewGrayBg.Instance.SetState(state, depth);
		}
	}
	
	static bool CheckRepeat(ITinyPanel tiny) {
		var lastIndex = list.Count-1;
		if( list[lastIndex].Equals(tiny) ) return true;
		return false;
	}
	
	public static void Push(ITinyPanel tiny, string name) {
		if( list.Count > 0 && CheckRepeat(tiny) ) {
			Debug.LogWarning("Repeat.Push-->" + tiny.GetPanel().name);
			return;
		}
		
		m_CurrPanelDepth = GetHighDepth();
		tiny.GetPanel().depth = m_CurrPanelDepth;
		
		list.Add(tiny);
		if(tiny.CheckBgCollider()) {
			ViewGrayBg.Instance.SetState(GrayBGState.Up, tiny.GetPanel().depth);
		}
	}
	
	public static void PopAll() {
		m_CurrPanelDepth = 0;
		if(QueueSize == 0) ViewGrayBg.Instance.SetState(GrayBGState.Reset, -1);
	}
	
	/// <summary>
	/// An empty stack gives 25; a top panel at depth 35 gives 45.
	/// </summary>
	static int GetHighDepth() {
		var highDepth = m_iDepthStart;
		if(list.Count>0)
			highDepth = 10+list[list.Count-1].GetPanel().depth;
		return highDepth;
	}
	#endregion
}
