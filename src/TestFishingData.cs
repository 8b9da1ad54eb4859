/*
 * Holds fishing test parameters edited in the inspector, plus helpers for writing result tables as
 * numbered CSV files. Awake sets the static Instance and a folder path under Application.dataPath,
 * so neither is usable before it runs. GetFileExistNumber picks the next unused file number and
 * the two comparers order result rows. Each WriteFile owns one CSV path: it writes its header once
 * and then appends integer rows through CSVOperation.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class TestFishingData : MonoBehaviour
{
    public static TestFishingData Instance;

    /// <summary>
    /// The inspector clamps this count between 1 and 1,000,000.
    /// </summary>
    [Range( 1, 1000000 )]
    public int m_nTime = 1;

    public static float m_fCastFactor;
    public float fLength;
    public float m_fBigFactor;
    public float fRareFactor;
    public int nGrade;
    public int nRate;
    public FIGHTING_LOOPSTATE m_eCycleState;
    public string m_strText;

    public AudioSource m_auSourceReeling;
    private string m_strFoldPath;
    public DAY_NIGHT_CYCLE m_emDayNightCycle;

    public int m_iLitIdx; //延时点亮的概率 0 - 50% 1 - 20% 2 - 30%

    void Awake()
    {
        Instance = this;
        m_strFoldPath = Application.dataPath + "/TempFiles/TestFiles/FishingData/";
    }
	void Start () 
    {
	}
	
	void Update () 
    {

	}

    public static string GetFishID()
    {
        return TestSwitch.Instance.GetFishID();
    }

    /// <summary>
    /// For folder F/, name Grade and number 3, this returns F/Grade--3.csv.
    /// </summary>
    private string GetFileName( string strFolder, string strFileName, int nCurNumber )
    {
        string strFilePath = strFolder + strFileName + "--" + nCurNumber.ToString() + ".csv";

        return strFilePath;
    }

    /// <summary>
    /// Returns the first number from 1 upward that has no file. With --1 and --2 present it returns
    /// 3, and if only --2 exists it returns 1.
    /// </summary>
    private int GetFileExistNumber( string strFolder, string strFileName )
    {
        int nCurNumber = 1;
        while( true )
        {
            string strFilePath = this.GetFileName( strFolder, strFileName, nCurNumber );
            if( File.Exists( strFilePath ) )
            {
                ++nCurNumber;
            }
            else
            {
                break;
            }
        }

        return nCurNumber;
    }

    private WriteFile m_objGrade = new WriteFile();
    private WriteFile m_objFish = new WriteFile();
    private WriteFile m_objRare = new WriteFile();

    /// <summary>
    /// Orders rows by the first column as an integer, then the second as an integer, then the third
    /// as text. [2,5,x] against [2,3,y] gives 5 - 3 = 2, so the first row sorts later. A
    /// non-numeric first or second field makes int.Parse throw.
    /// </summary>
    private static int CompareStrArrFunc( string[] info1, string[] info2 )
    {
        if( int.Parse( info1[0] ) != int.Parse( info2[0] ) )
        {
            int nLevel1 = int.Parse( info1[0] );
            int nLevel2 = int.Parse( info2[0] );
            return nLevel1 - nLevel2;
        }
        if( int.Parse( info1[1] ) != int.Parse( info2[1] ) )
        {
            int nPeriod1 = int.Parse( info1[1] );
            int nPeriod2 = int.Parse( info2[1] );
            return nPeriod1 - nPeriod2;
        }
        return info1[2].CompareTo( info2[2] );
    }
    /// <summary>
    /// Orders fish by their rare rate from GameData, then by ID, then by grade, all ascending.
    /// </summary>
    private static int CompareResFishFunc( FishingResFish info1, FishingResFish info2 )
    {
        FishData objFish1 = GameData.GetFish( info1.m_strFishID );
        FishData objFish2 = GameData.GetFish( info2.m_strFishID );
        if( objFish1.m_iRareRate != objFish2.m_iRareRate )
        {
            return objFish1.m_iRareRate - objFish2.m_iRareRate;
        }
        if( info1.m_strFishID != info2.m_strFishID )
        {
            return info1.m_strFishID.CompareTo( info2.m_strFishID );
        }

        return info1.m_iFishGrade - info2.m_iFishGrade;
    }

    public class WriteFile
    {
        private string m_strPath;

        private string[] m_strNameArr;

        private int[] m_nValArr;

        private bool m_bInit = false;
        /// <summary>
        /// Runs only on the first call, so a later call with another path is ignored. The header is
        /// appended only if no existing line equals it once both are joined with commas.
        /// </summary>
        public void Init( string strPath, string[] strNameArr )
        {
            if( this.m_bInit )
            {
                return;
            }
            this.m_bInit = true;
            this.m_strPath = strPath;

            List<string[]> itemList = CSVOperation.ReadCSV( this.m_strPath );
            if( itemList.Exists( arr => string.Join( ",", arr ) == string.Join( ",", strNameArr ) ) )
            {
                Debug.Log( "return Init" );
                return;
            }

            List<string[]> data = new List<string[]>();
            data.Insert( 0, strNameArr );
            CSVOperation.AddCSV( this.m_strPath, data );
        }

        /// <summary>
        /// Converts each value to text and appends them as one row. Init must run first to set the
        /// path.
        /// </summary>
        public void AddFileLine( int[] nGradeArr )
        {
            List<string[]> data = new List<string[]>();
            
            string[] strArr = new string[nGradeArr.Length];
            for( int j = 0; j < nGradeArr.Length; ++j )
            {
                strArr[j] = nGradeArr[j].ToString();
            }
            data.Add( strArr );
            CSVOperation.AddCSV( this.m_strPath, data );
        }
    }
}
