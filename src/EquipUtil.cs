/*
 * Turns the current equipment and player level into the static fight values on EquipInfo: tension
 * gauge, power, gear ratios, driving distance and total line length. Missing rod or line data
 * falls back to default item IDs with an error log.
 */
using UnityEngine;


public class EquipUtil
{
    public static void SetEquipInfo()
    {
        ItemRodData current_rod_data = EquipInfo.currentRod;
		ItemLineData current_line_data = EquipInfo.currentLine;

		if ( current_rod_data == null )
		{
			Debug.LogError ( "itemRod is null" );
			current_rod_data = GameData.GetItemRod("Rod_0001_01");
		}

		if ( current_line_data == null )
		{
			Debug.LogError ( "itemLine is null" );
			current_line_data = GameData.GetItemLine("Line_0001_01");
			if(current_line_data==null){
				Debug.LogError ( "itemLine is null xxxxxxx" );
			}
		}

        EquipInfo.m_fOverTensionTime = 0.0f;

        // ダメージ
        float fBonusLevel = GameData.GetLevelBonusDamage(UserInfo.Data.m_iLevel);
        // Rod and reel base damage plus the level bonus; every later value scales from this.
        float fDamage = EquipInfo.currentAbility.BaseRodDamage + EquipInfo.currentAbility.BaseReelDamage + fBonusLevel;

        EquipInfo.m_fCurrTensionGage = fDamage * EquipInfo.currentAbility.BaseLineTension * EquipData.fTensionConst;
        EquipInfo.m_fTensionQuantity = EquipInfo.m_fCurrTensionGage;

        // 半分にしないと最大レベルの初心者用のスタートテンション(590)から キャストゲージが吹き飛ぶことになる
        EquipInfo.m_fCurrTensionGage *= 0.5f;

        // Power uses the same damage times line tension but without the tension constant, and is
        // then floored at fSecPowerMin.
        EquipInfo.m_fPower = fDamage * EquipInfo.currentAbility.BaseLineTension;

        // パワー最小値に制限
        if ( EquipInfo.m_fPower < EquipData.fSecPowerMin )
        {
            EquipInfo.m_fPower = EquipData.fSecPowerMin;
        }

        // Scales power so that power equal to fSecPowerMax gives 10 and half of it gives 5.
        EquipInfo.m_fToFishPower = EquipInfo.m_fPower / EquipData.fSecPowerMax * 10.0f;

        // Linear map of power's position between fSecPowerMin and fSecPowerMax onto the gear
        // range. Power at the midpoint gives the midpoint ratio, and power above the max is
        // clamped to fGearRatioMax on the next line.
        EquipInfo.m_fGearRatio = EquipData.fGearRatioMin + ( EquipData.fGearRatioMax - EquipData.fGearRatioMin ) * ( ( EquipInfo.m_fPower - EquipData.fSecPowerMin ) / ( EquipData.fSecPowerMax - EquipData.fSecPowerMin ) );
        EquipInfo.m_fGearRatio = Mathf.Clamp( EquipInfo.m_fGearRatio, EquipData.fGearRatioMin, EquipData.fGearRatioMax );

        // ハンドル速度用設定
        EquipInfo.m_fInvGearRatio = EquipData.fInvGearRatioMin + ( EquipData.fInvGearRatioMax - EquipData.fInvGearRatioMin ) * ( ( EquipInfo.m_fPower - EquipData.fSecPowerMin ) / ( EquipData.fSecPowerMax - EquipData.fSecPowerMin ) );
        EquipInfo.m_fInvGearRatio = Mathf.Clamp( EquipInfo.m_fInvGearRatio, EquipData.fInvGearRatioMin, EquipData.fInvGearRatioMax );

        // 戦闘リザルト用データ
        EquipInfo.m_fGearRatioPower = EquipInfo.m_fPower * EquipInfo.m_fGearRatio;

        // 魚側を動かすのに使用する値(毎フレームFFxmlを走査しなくて済む)
        EquipInfo.m_fDrivingDist = current_rod_data.m_fLength;

        // Uses the ability's base line length plus the level bonus, not the rod or line item data.
        EquipInfo.m_fTotalLineLength = EquipInfo.currentAbility.BaseLineLength + GameData.GetLevelBonusLength(UserInfo.Data.m_iLevel);

        float plus_length = GameData.GetLevelBonusLength(UserInfo.Data.m_iLevel);
    }
}
