/*
 * Decides at runtime whether this install must be shut out or updated, and drives the update
 * download. UpdateVersionData holds one channel's row from JSON keys t1 to t4: channel, forced
 * versions, optional versions and newest version, each kept in a BCryptString. UpdateVerManager
 * copies the user and signature blacklists from GameData in Init and takes the package signature
 * from SetInfor, and both must run before Check. Check compares the device ID, signature and build
 * channel and version, then shows at most one update dialog. Accepting that dialog downloads the
 * channel's newest APK and opens it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UpdateVersionData
{
	private BCryptString __strChannelID;
	public string m_strChannel
	{
		get{return __strChannelID.val;}
		set{__strChannelID.val = value;}
	}

	private BCryptString __strUnForceUpdate;
	public string m_strUnForceUpdate
	{
		get{return __strUnForceUpdate.val;}
		set{__strUnForceUpdate.val = value;}
	}

	private BCryptString __strForceUpdate;
	public string m_strForceUpdate
	{
		get{return __strForceUpdate.val;}
		set{__strForceUpdate.val = value;}
	}
	
	private BCryptString __strNewestVersion;
	public string m_strNewestVersion
	{
		get{return __strNewestVersion.val;}
		set{__strNewestVersion.val = value;}
	}

	public UpdateVersionData( Json.Value value )
	{
		__strChannelID = new BCryptString( true );
		__strUnForceUpdate = new BCryptString( true );
		__strForceUpdate = new BCryptString( true );
		__strNewestVersion = new BCryptString( true );
		
		// Key t2 feeds the forced list and t3 the optional list, the reverse of the field
		// declaration order.
		this.m_strChannel = value[ "t1" ].asString();
		this.m_strForceUpdate = value[ "t2" ].asString();
		this.m_strUnForceUpdate = value[ "t3" ].asString();
		this.m_strNewestVersion = value[ "t4" ].asString();
	}
}

/// <summary>
/// 安全控制
/// <para> 客户端安全控制：1.是否允许安装游戏 2.是否是恶意破解</para>
/// </summary>
public class UpdateVerManager
{
	/// <summary>
	/// 重新下载界面
	/// </summary>
	private UI_ResDownloading m_UIResDown; 

	/// <summary>
	/// 黑名单_用户数组
	/// </summary>
	private List<string> m_lstBlackUser = new List<string>();
	/// <summary>
	/// 黑名单_签名数组
	/// </summary>
	private List<string> m_lstBlackSig = new List<string>();
	/// <summary>
	/// 黑名单_渠道、版本数组
	/// </summary>
	private List<UpdateVersionData> m_lstBlackVersion = new List<UpdateVersionData>();

	/// <summary>
	/// 当前包的签名
	/// </summary>
	private string m_strCurPacketSig = string.Empty;
	/// <summary>
	/// 获取当前手机的机器号，可以获取客户端是否完成过实名认证
	/// </summary>
	private string m_strCurPhone = string.Empty;
	
	public UpdateVerManager()
	{
		
	}
	
	/// <summary>
	/// Refills both lists from GameData on every call, so calling it again picks up new data
	/// without duplicates. Version rows are read from GameData directly when checked.
	/// </summary>
	public void Init()
	{
		this.m_lstBlackSig.Clear();
		this.m_lstBlackUser.Clear();
		
		for( int i = 0; i < GameData.ListBlackUser.Count; i++ )
		{
			this.m_lstBlackUser.Add( GameData.ListBlackUser[ i ].m_strUserID );
		}
		for( int i = 0; i < GameData.ListBlackPacketSig.Count; i++ )
		{
			this.m_lstBlackSig.Add( GameData.ListBlackPacketSig[ i ].m_strSigID );
		}
	}
	
	public string GetMachineID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
	
	/// <summary>
	/// 1.实名认证
	/// </summary>
	public string GetPhone()
	{
		return this.m_strCurPhone;
	}
	
	/// <summary>
	/// 各种信息
	/// </summary>
	/// <param name="strCurPhone"></param>
	public void SetInfor( string strCurPhone, string strSig )
	{
		this.m_strCurPhone = strCurPhone;
		this.m_strCurPacketSig = strSig;
	}
	
	/// <summary>
	/// 1.黑名单（用户、签名、渠道、版本）
	/// </summary>
	public void Check()
	{
		// Each blacklist hit is reported separately, so a device on both lists sends two events,
		// though only one dialog follows.
		bool bBlackUser = this.CheckBlackUser();
		if( bBlackUser )
		{
			DataEyeSDK.Instance.OnSecurityEvent( "检测到黑名单用户" );
		}
		bool bBlackSig = this.CheckBlackPacketSig();
		if( bBlackSig )
		{
			DataEyeSDK.Instance.OnSecurityEvent( "检测到黑名单签名" );
		}
		
		bool bForceUpdate = false;
		bool bUnForceUpdate = false;
		this.CheckBlackVersion( out bForceUpdate, out bUnForceUpdate); 

		// Priority is user blacklist, then signature blacklist, then forced version, then optional
		// version. Blacklisted installs also have their user data cleared and get the forced
		// dialog.
		if( bBlackUser )
		{
			this.CleanUserData();
			this.UpdateVersion( true );
		}
		else if( bBlackSig )
		{
			this.CleanUserData();
			this.UpdateVersion( true );
		}
		else if( bForceUpdate )
		{
			this.UpdateVersion( true );
		}
		else if( bUnForceUpdate )
		{
			this.UpdateVersion( false );
		}
	}

	/// <summary>
	/// 黑名单_账号
	/// <para> 所有记录清零，强制更新，排除在黑名单外</para>
	/// </summary>
	/// <returns></returns>
	private bool CheckBlackUser()
	{
		bool bBlackUser = false;
		
		// Blacklisted user entries are compared with the device unique identifier, the same value
		// GetMachineID returns.
		string strCurUserID = SystemInfo.deviceUniqueIdentifier;
		for( int i = 0; i < this.m_lstBlackUser.Count; i++ )
		{
			if( strCurUserID == this.m_lstBlackUser[ i ] )
			{
				bBlackUser = true;
				break;
			}
		}

		return bBlackUser;
	}
	
	/// <summary>
	/// 黑名单_签名
	/// <para> 所有记录清零，强制更新，排除在黑名单外</para>
	/// </summary>
	/// <returns></returns>
	private bool CheckBlackPacketSig()
	{
		bool bBlackSig = false;
		for( int i = 0; i < this.m_lstBlackSig.Count; i++ )
		{
			if( m_strCurPacketSig == m_lstBlackSig[ i ] )
			{
				bBlackSig = true;
				break;
			}
		}
		return bBlackSig;
	}

	/// <summary>
	/// 渠道、版本
	/// <para> bForceUpdate）强制更新，没有返回游戏功能</para>
	/// <para> bUnForceUpdate）非强制更新，保留返回游戏功能</para>
	/// </summary>
	private void CheckBlackVersion( out bool bForceUpdate, out bool bUnForceUpdate )
	{
		bForceUpdate = false;
		bUnForceUpdate = false;
		
		string strCurChannel = BuildManager.GetChannel();
		// Only the first row whose channel matches the build channel is used. A version listed in
		// both its forced and optional lists counts as forced.
		for( int i = 0; i < GameData.ListUpdateVersion.Count; i++ )
		{
			if( strCurChannel == GameData.ListUpdateVersion[ i ].m_strChannel )
			{
				string strCurVersion = BuildManager.GetVersion();
				bForceUpdate = IsInArray( strCurVersion, GameData.ListUpdateVersion[ i ].m_strForceUpdate );
				if( bForceUpdate == false )
				{
					bUnForceUpdate = IsInArray( strCurVersion, GameData.ListUpdateVersion[ i ].m_strUnForceUpdate );
				}
				break;
			}
		}
	}

	/// <summary>
	/// 判断版本号是否一致
	/// <para>strArr：多个版本号间用分号（;）隔开</para>
	/// </summary>
	private bool IsInArray( string strCur, string strArr )
	{
		bool bResult = false;
		
		// Matching is exact per entry: with "1.0;1.1" the current version 1.1 matches, but 1 or
		// "1.1 " does not.
		string[] strArray = strArr.Split( ';' );
		for( int i = 0; i < strArray.Length; i++ )
		{
			if( strCur == strArray[ i ] )
			{
				bResult = true;
				break;
			}
		}
		return bResult;
	}
	
	
	/// <summary>
	/// 恶意破解
	/// </summary>
	public void OnGameCracked()
	{
		DataEyeSDK.Instance.OnSecurityEvent( "恶意破解" );

		this.CleanUserData();
		this.UpdateVersion( true );
	}
	
	private void CleanUserData()
	{
		UserInfo.Instance.AccessViolation();
	}

	/// <summary>
	/// 强制更新
	/// </summary>
	private void UpdateVersion( bool bForce )
	{
		// The dialog is shown with the No button hidden and no hide callback.
		ViewTiny_Common objViewTinyCommon = ViewTiny_Common.InstantiateIt();
		objViewTinyCommon.m_btnNo.gameObject.SetActive( false );
		objViewTinyCommon.BtnType( false );
		objViewTinyCommon.ActHide = null;
		objViewTinyCommon.m_lblTitle.SetText( "_VerNeedUpgrade", true );
		
		objViewTinyCommon.ActJudge1 = ( ViewTiny_Common p, bool bYes ) =>
		{
			// The network is checked before acting. When offline, a short notice appears and the
			// dialog stays open, so the player can retry.
			CheckWebConnection.Instance.DoActionByNet( ( bool bWebConnet ) =>
			{
				if( bWebConnet )
				{
					p.Hide();
					if( bYes )
					{
						DataEyeSDK.Instance.OnEvent( "资源更新—点击确定", null );

						this.DownloadAPK();
					}
				}
				else
				{
					ViewTiny_Common.InstantiateSimple( "#Resource_01" );
				}
			} );
		};
		objViewTinyCommon.ActJudge2 = ( ViewTiny_Common p ) =>
		{
			DataEyeSDK.Instance.OnEvent( "资源更新—点击取消", null );

			// Cancelling a forced update quits the application, while an optional one just closes
			// the dialog.
			if( bForce )
			{
				this.Exit();
			}
			else
			{
				p.Hide();
			}
		};
		
		if( bForce )
		{
			objViewTinyCommon.Btn1Text( "_VerNeedUpdateButton", true );
			objViewTinyCommon.Btn2Text( "_VerRetGameButton", true );
			objViewTinyCommon.ContentText( "_VerNeedUpdateForce", true );
		}
		else
		{
			objViewTinyCommon.Btn1Text( "_VerNeedUpdateButton", true );
			objViewTinyCommon.Btn2Text( "_VerNeedContGameButton", true );
			objViewTinyCommon.ContentText( "_VerNeedUpdate", true );
		}
		
		objViewTinyCommon.Show();
		
		DataEyeSDK.Instance.OnEvent( "资源更新—界面弹出", null );
	}
	
	private void Exit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// 下载APK
	/// </summary>
	private void DownloadAPK()
	{
		// The progress view is fetched from the pool once and reused on later downloads.
		if( this.m_UIResDown == null )
		{
			this.m_UIResDown = UI_ViewPool.Instance.GiveTinyUI( VIEWType.UI_ResDownloading ) as UI_ResDownloading;
		}
		this.m_UIResDown.In();
		
		// 渠道
		string strCurChannel = BuildManager.GetChannel();
		string strNewestVersion = string.Empty;
		// Takes the newest version from the first row for the build channel. With no match, the
		// version stays empty when the package name is built.
		for( int i = 0; i < GameData.ListUpdateVersion.Count; i++ )
		{
			if( strCurChannel == GameData.ListUpdateVersion[ i ].m_strChannel )
			{
				strNewestVersion = GameData.ListUpdateVersion[ i ].m_strNewestVersion;
				break;
			}
		}
		string strFileName = TCommonFunc.GetPacketName( strCurChannel, strNewestVersion );
		// 本地路径
		string strLocalPath = AssetBundleConfig.GetLocalFilePath( FileType.APK, true );
		
		string strLocalFilePathName = strLocalPath + strFileName;
		// Any earlier file with the same name is removed so the download writes a fresh copy.
		if( System.IO.File.Exists( strLocalFilePathName ) )
		{
			System.IO.File.Delete( strLocalFilePathName );
		}
		
		string strWebPath = AssetBundleConfig.GetWebFilePath( FileType.APK ) + strCurChannel + "/";
		
		string strWebFilePathName = strWebPath + strFileName;
		WWWWriteFile objWWW = new WWWWriteFile();
		objWWW.SetUpdate( ( float fPro ) =>
		                 {
			// Progress arrives as a fraction and is truncated to a whole percent, so 0.437 shows
			// as 43.
			this.m_UIResDown.SetPercent( ( int )( 100f * fPro ) );
		} );
		objWWW.DownLoadFile( strLocalPath, strFileName, strWebFilePathName, () =>
		                    {
			this.m_UIResDown.Out();

			// Check runs again after the download completes and before the package is opened.
			this.Check();

			Singleton< SinglePay >.Instance.OpenAPK( strLocalPath + strFileName );
			
			DataEyeSDK.Instance.OnEvent( "资源更新—更新成功", null );
		} );
	}
}
