/*
 * Holds one record of fishing play statistics and achievement progress, and converts it to and
 * from a tagged binary stream and a JSON object. Each value sits in a BCrypt wrapper and is
 * reached through a public property that reads or writes the wrapper's val. Read and Write on the
 * stream visit the fields in the same order with the same numeric tags. The JSON forms use the key
 * "m" plus that same tag. SetCrypt passes the call on to every wrapper, in the same order as the
 * stream fields.
 */
using UnityEngine;

public class FishingPlayData : BProtocolBase {
	/// <summary>
	/// Backing wrappers for the public properties below. Code outside this class reaches them only
	/// through those properties, except the list, whose wrapper object is exposed directly.
	/// </summary>
	private BCryptBool	_bAchieveSetLegendItem	= new BCryptBool();
	private BCryptBool	_bAchieveSetNamedItem	= new BCryptBool();
	private BCryptBool	_bAchieveSetSpecialItem	= new BCryptBool();
	private BCryptBool	_bPutBoss_KUSUGUER	= new BCryptBool();
	private BCryptBool	_bPutBoss_ANJIALA	= new BCryptBool();
	private BCryptBool	_bPutBoss_BEIJIAER	= new BCryptBool();
	private BCryptBool	_bPutBoss_MANYUE	= new BCryptBool();
	private BCryptBool	_bPutBoss_TAIYANG	= new BCryptBool();
	private BCryptBool	_bPutBoss_YINGGUANG	= new BCryptBool();
	/// <summary>
	/// Only float field here. The JSON writer widens it to double and the JSON reader narrows it
	/// back to float.
	/// </summary>
	private BCryptFloat	_fTotalPlayTime	= new BCryptFloat();
	private BCryptInt	_iAchieve100ThousandG	= new BCryptInt();
	private BCryptInt	_iAchieve10ThousandG	= new BCryptInt();
	private BCryptInt	_iAchieve15CycleX1000	= new BCryptInt();
	private BCryptInt	_iAchieve500ThousandG	= new BCryptInt();
	private BCryptInt	_iAchieve9CycleX100	= new BCryptInt();
	private BCryptInt	_iAchieveActiveJerkX1000	= new BCryptInt();
	private BCryptInt	_iAchieveActivePowerSkillX1000	= new BCryptInt();
	private BCryptInt	_iAchieveLandingFishX10000	= new BCryptInt();
	private BCryptInt	_iAchieveLandingLv4FishX5000	= new BCryptInt();
	private BCryptInt	_iAchieveMillionG	= new BCryptInt();
	private BCryptInt	_iAchievePutFishAquariumX1000	= new BCryptInt();
	private BCryptInt	_iCastingCount	= new BCryptInt();
	private BCryptInt	_iCatchCount	= new BCryptInt();
	private BCryptInt	_iIndexCount	= new BCryptInt();
	/// <summary>
	/// Created once here and never replaced, since m_listNewItem has no setter. Both readers add to
	/// this same instance.
	/// </summary>
	private BCryptList < FishingKeyValue >	_listNewItem	= new BCryptList < FishingKeyValue >();
	/// <summary>
	/// Every wrapper is already created by its field initializer, so a fresh instance is ready for
	/// Read or SetCrypt without further setup.
	/// </summary>
	public FishingPlayData(){
	}
	/// <summary>
	/// Always reports 0 as this record's packet ID.
	/// </summary>
	public override ushort PacketID() {
		return 0;
		}
	/// <summary>
	/// Reads each field under its tag and stops at the first failure, returning false. Fields read
	/// before that failure keep their new values and later ones keep their old values. Tags skip
	/// numbers (1–5, 7, 10–17, 22, 27, 32, 38, 44–50), and these gaps must match the writer
	/// exactly.
	/// </summary>
	public override bool Read(BProtocolStreamRead s) {
		if ( !s.Read ( _fTotalPlayTime, 1) )
			return false;
		if ( !s.Read ( _iCastingCount, 2) )
			return false;
		if ( !s.Read ( _iIndexCount, 3) )
			return false;
		if ( !s.Read ( _iCatchCount, 4) )
			return false;
		// Tag 5 is the only array field. It is read through the property, which returns the same
		// wrapper as _listNewItem.
		if ( !s.ReadArray ( m_listNewItem, 5) )
			return false;
		if ( !s.Read ( _iAchieve9CycleX100, 7) )
			return false;
		if ( !s.Read ( _iAchieve15CycleX1000, 10) )
			return false;
		if ( !s.Read ( _iAchieve10ThousandG, 11) )
			return false;
		if ( !s.Read ( _iAchieve100ThousandG, 12) )
			return false;
		if ( !s.Read ( _iAchieve500ThousandG, 13) )
			return false;
		if ( !s.Read ( _iAchieveMillionG, 14) )
			return false;
		if ( !s.Read ( _bAchieveSetNamedItem, 15) )
			return false;
		if ( !s.Read ( _bAchieveSetSpecialItem, 16) )
			return false;
		if ( !s.Read ( _bAchieveSetLegendItem, 17) )
			return false;
		if ( !s.Read ( _iAchieveActivePowerSkillX1000, 22) )
			return false;
		if ( !s.Read ( _iAchieveActiveJerkX1000, 27) )
			return false;
		if ( !s.Read ( _iAchievePutFishAquariumX1000, 32) )
			return false;
		if ( !s.Read ( _iAchieveLandingFishX10000, 38) )
			return false;
		if ( !s.Read ( _iAchieveLandingLv4FishX5000, 44) )
			return false;
		if ( !s.Read ( _bPutBoss_YINGGUANG, 45) )
			return false;
		if ( !s.Read ( _bPutBoss_TAIYANG, 46) )
			return false;
		if ( !s.Read ( _bPutBoss_MANYUE, 47) )
			return false;
		if ( !s.Read ( _bPutBoss_BEIJIAER, 48) )
			return false;
		if ( !s.Read ( _bPutBoss_ANJIALA, 49) )
			return false;
		if ( !s.Read ( _bPutBoss_KUSUGUER, 50) )
			return false;
		// Reached only when all 25 fields were read successfully.
		return true;
		}
	/// <summary>
	/// Fills the fields from keys named "m" plus the stream tag, for example tag 22 is read from
	/// "m22". Numbers come from the node's n value and are cast, so an incoming 3.7 under "m2"
	/// stores 3 in m_iCastingCount. This method reports no failure.
	/// </summary>
	public override void Read(JSONObject json) {
		m_fTotalPlayTime = (float) ( json [ "m1" ].n );
		m_iCastingCount = (int) ( json [ "m2" ].n );
		m_iIndexCount = (int) ( json [ "m3" ].n );
		m_iCatchCount = (int) ( json [ "m4" ].n );
		// The list is filled only when the "m5" node's type, cast to int, equals 0. Otherwise the
		// list is left as it was.
		if ( (int)json [ "m5" ].type == 0 ){
			JSONObject n = json [ "m5"];
			foreach( JSONObject ch in  n.list) {
				// A child that is not an object is logged and skipped, so the loop keeps going and
				// the list simply gets fewer entries.
				if ( ch.type != JSONObject.Type.OBJECT ){
					Debug.LogError("json is not object," + ch.type );
					}else{
					FishingKeyValue g = new FishingKeyValue ();
					g.Read ( ch );
					// Appends to the existing list without clearing it first, so reading into an
					// instance that already holds items adds to them.
					m_listNewItem.Add ( g );
					}
				}
			}
		// Key numbers jump from "m5" to "m7" and then "m10", matching the binary tags rather than
		// a running count.
		m_iAchieve9CycleX100 = (int) ( json [ "m7" ].n );
		m_iAchieve15CycleX1000 = (int) ( json [ "m10" ].n );
		m_iAchieve10ThousandG = (int) ( json [ "m11" ].n );
		m_iAchieve100ThousandG = (int) ( json [ "m12" ].n );
		m_iAchieve500ThousandG = (int) ( json [ "m13" ].n );
		m_iAchieveMillionG = (int) ( json [ "m14" ].n );
		// Flags are taken from each node's b value, whatever type the node has.
		m_bAchieveSetNamedItem = json [ "m15" ].b;
		m_bAchieveSetSpecialItem = json [ "m16" ].b;
		m_bAchieveSetLegendItem = json [ "m17" ].b;
		m_iAchieveActivePowerSkillX1000 = (int) ( json [ "m22" ].n );
		m_iAchieveActiveJerkX1000 = (int) ( json [ "m27" ].n );
		m_iAchievePutFishAquariumX1000 = (int) ( json [ "m32" ].n );
		m_iAchieveLandingFishX10000 = (int) ( json [ "m38" ].n );
		m_iAchieveLandingLv4FishX5000 = (int) ( json [ "m44" ].n );
		m_bPutBoss_YINGGUANG = json [ "m45" ].b;
		m_bPutBoss_TAIYANG = json [ "m46" ].b;
		m_bPutBoss_MANYUE = json [ "m47" ].b;
		m_bPutBoss_BEIJIAER = json [ "m48" ].b;
		m_bPutBoss_ANJIALA = json [ "m49" ].b;
		m_bPutBoss_KUSUGUER = json [ "m50" ].b;
		}
	/// <summary>
	/// The base class is handled first, then every wrapper in the same order the stream fields use,
	/// including the list.
	/// </summary>
	public override void SetCrypt() {
		base.SetCrypt();
		_fTotalPlayTime.SetCrypt();
		_iCastingCount.SetCrypt();
		_iIndexCount.SetCrypt();
		_iCatchCount.SetCrypt();
		_listNewItem.SetCrypt();
		_iAchieve9CycleX100.SetCrypt();
		_iAchieve15CycleX1000.SetCrypt();
		_iAchieve10ThousandG.SetCrypt();
		_iAchieve100ThousandG.SetCrypt();
		_iAchieve500ThousandG.SetCrypt();
		_iAchieveMillionG.SetCrypt();
		_bAchieveSetNamedItem.SetCrypt();
		_bAchieveSetSpecialItem.SetCrypt();
		_bAchieveSetLegendItem.SetCrypt();
		_iAchieveActivePowerSkillX1000.SetCrypt();
		_iAchieveActiveJerkX1000.SetCrypt();
		_iAchievePutFishAquariumX1000.SetCrypt();
		_iAchieveLandingFishX10000.SetCrypt();
		_iAchieveLandingLv4FishX5000.SetCrypt();
		_bPutBoss_YINGGUANG.SetCrypt();
		_bPutBoss_TAIYANG.SetCrypt();
		_bPutBoss_MANYUE.SetCrypt();
		_bPutBoss_BEIJIAER.SetCrypt();
		_bPutBoss_ANJIALA.SetCrypt();
		_bPutBoss_KUSUGUER.SetCrypt();
		}
	/// <summary>
	/// Mirror of the binary Read. It uses the same order and tags and stops with false at the first
	/// write that fails, so a failed call may leave the stream partly written.
	/// </summary>
	public override bool Write(BProtocolStreamWrite s) {
		if ( !s.Write ( _fTotalPlayTime, 1) )
			return false;
		if ( !s.Write ( _iCastingCount, 2) )
			return false;
		if ( !s.Write ( _iIndexCount, 3) )
			return false;
		if ( !s.Write ( _iCatchCount, 4) )
			return false;
		// Writes the list through the m_listNewItem property, which is the _listNewItem wrapper.
		if ( !s.WriteArray ( m_listNewItem, 5) )
			return false;
		if ( !s.Write ( _iAchieve9CycleX100, 7) )
			return false;
		if ( !s.Write ( _iAchieve15CycleX1000, 10) )
			return false;
		if ( !s.Write ( _iAchieve10ThousandG, 11) )
			return false;
		if ( !s.Write ( _iAchieve100ThousandG, 12) )
			return false;
		if ( !s.Write ( _iAchieve500ThousandG, 13) )
			return false;
		if ( !s.Write ( _iAchieveMillionG, 14) )
			return false;
		if ( !s.Write ( _bAchieveSetNamedItem, 15) )
			return false;
		if ( !s.Write ( _bAchieveSetSpecialItem, 16) )
			return false;
		if ( !s.Write ( _bAchieveSetLegendItem, 17) )
			return false;
		if ( !s.Write ( _iAchieveActivePowerSkillX1000, 22) )
			return false;
		if ( !s.Write ( _iAchieveActiveJerkX1000, 27) )
			return false;
		if ( !s.Write ( _iAchievePutFishAquariumX1000, 32) )
			return false;
		if ( !s.Write ( _iAchieveLandingFishX10000, 38) )
			return false;
		if ( !s.Write ( _iAchieveLandingLv4FishX5000, 44) )
			return false;
		if ( !s.Write ( _bPutBoss_YINGGUANG, 45) )
			return false;
		if ( !s.Write ( _bPutBoss_TAIYANG, 46) )
			return false;
		if ( !s.Write ( _bPutBoss_MANYUE, 47) )
			return false;
		if ( !s.Write ( _bPutBoss_BEIJIAER, 48) )
			return false;
		if ( !s.Write ( _bPutBoss_ANJIALA, 49) )
			return false;
		if ( !s.Write ( _bPutBoss_KUSUGUER, 50) )
			return false;
		return true;
		}
	/// <summary>
	/// Builds the JSON form that the JSON Read parses, using the same "m"-plus-tag keys. Changing a
	/// key here without changing it there breaks the round trip.
	/// </summary>
	public override void Write(JSONObject json) {
		// Widened to double before SetField. The JSON reader narrows it back with a float cast.
		json.SetField ( "m1",  (double) m_fTotalPlayTime  );
		json.SetField ( "m2",  m_iCastingCount  );
		json.SetField ( "m3",  m_iIndexCount  );
		json.SetField ( "m4",  m_iCatchCount  );
		// Each list entry writes itself into its own new object, and those objects are gathered
		// into one array under "m5". An empty list still produces an empty array.
		JSONObject n = JSONObject.arr;
		foreach ( FishingKeyValue s in m_listNewItem ) {
			JSONObject g = JSONObject.obj;
			s.Write ( g );
			n.Add ( g );
			}
		// The key "m6" is never used. The next key is "m7", matching binary tag 7.
		json.SetField ( "m5",  n  );
		json.SetField ( "m7",  m_iAchieve9CycleX100  );
		json.SetField ( "m10",  m_iAchieve15CycleX1000  );
		json.SetField ( "m11",  m_iAchieve10ThousandG  );
		json.SetField ( "m12",  m_iAchieve100ThousandG  );
		json.SetField ( "m13",  m_iAchieve500ThousandG  );
		json.SetField ( "m14",  m_iAchieveMillionG  );
		json.SetField ( "m15",  m_bAchieveSetNamedItem  );
		json.SetField ( "m16",  m_bAchieveSetSpecialItem  );
		json.SetField ( "m17",  m_bAchieveSetLegendItem  );
		json.SetField ( "m22",  m_iAchieveActivePowerSkillX1000  );
		json.SetField ( "m27",  m_iAchieveActiveJerkX1000  );
		json.SetField ( "m32",  m_iAchievePutFishAquariumX1000  );
		json.SetField ( "m38",  m_iAchieveLandingFishX10000  );
		json.SetField ( "m44",  m_iAchieveLandingLv4FishX5000  );
		json.SetField ( "m45",  m_bPutBoss_YINGGUANG  );
		json.SetField ( "m46",  m_bPutBoss_TAIYANG  );
		json.SetField ( "m47",  m_bPutBoss_MANYUE  );
		json.SetField ( "m48",  m_bPutBoss_BEIJIAER  );
		json.SetField ( "m49",  m_bPutBoss_ANJIALA  );
		json.SetField ( "m50",  m_bPutBoss_KUSUGUER  );
		}
	/// <summary>
	/// Each property of this form reads or writes its wrapper's val directly, adding no checks or
	/// conversions.
	/// </summary>
	public bool m_bAchieveSetLegendItem{ 
		get { return _bAchieveSetLegendItem.val; }
		set { _bAchieveSetLegendItem.val = value; }
		}
	public bool m_bAchieveSetNamedItem{ 
		get { return _bAchieveSetNamedItem.val; }
		set { _bAchieveSetNamedItem.val = value; }
		}
	public bool m_bAchieveSetSpecialItem{ 
		get { return _bAchieveSetSpecialItem.val; }
		set { _bAchieveSetSpecialItem.val = value; }
		}
	public bool m_bPutBoss_ANJIALA{ 
		get { return _bPutBoss_ANJIALA.val; }
		set { _bPutBoss_ANJIALA.val = value; }
		}
	public bool m_bPutBoss_KUSUGUER{ 
		get { return _bPutBoss_KUSUGUER.val; }
		set { _bPutBoss_KUSUGUER.val = value; }
		}
	public bool m_bPutBoss_TAIYANG{ 
		get { return _bPutBoss_TAIYANG.val; }
		set { _bPutBoss_TAIYANG.val = value; }
		}
	public bool m_bPutBoss_MANYUE{ 
		get { return _bPutBoss_MANYUE.val; }
		set { _bPutBoss_MANYUE.val = value; }
		}
	public bool m_bPutBoss_BEIJIAER{ 
		get { return _bPutBoss_BEIJIAER.val; }
		set { _bPutBoss_BEIJIAER.val = value; }
		}
	public bool m_bPutBoss_YINGGUANG{ 
		get { return _bPutBoss_YINGGUANG.val; }
		set { _bPutBoss_YINGGUANG.val = value; }
		}
	/// <summary>
	/// The wrapped float is given back and taken in as a plain float, so any rounding happens only
	/// in the JSON forms.
	/// </summary>
	public float m_fTotalPlayTime{ 
		get { return _fTotalPlayTime.val; }
		set { _fTotalPlayTime.val = value; }
		}
	public int m_iAchieve100ThousandG{ 
		get { return _iAchieve100ThousandG.val; }
		set { _iAchieve100ThousandG.val = value; }
		}
	public int m_iAchieve10ThousandG{ 
		get { return _iAchieve10ThousandG.val; }
		set { _iAchieve10ThousandG.val = value; }
		}
	public int m_iAchieve15CycleX1000{ 
		get { return _iAchieve15CycleX1000.val; }
		set { _iAchieve15CycleX1000.val = value; }
		}
	public int m_iAchieve500ThousandG{ 
		get { return _iAchieve500ThousandG.val; }
		set { _iAchieve500ThousandG.val = value; }
		}
	public int m_iAchieve9CycleX100{ 
		get { return _iAchieve9CycleX100.val; }
		set { _iAchieve9CycleX100.val = value; }
		}
	public int m_iAchieveActiveJerkX1000{ 
		get { return _iAchieveActiveJerkX1000.val; }
		set { _iAchieveActiveJerkX1000.val = value; }
		}
	public int m_iAchieveActivePowerSkillX1000{ 
		get { return _iAchieveActivePowerSkillX1000.val; }
		set { _iAchieveActivePowerSkillX1000.val = value; }
		}
	public int m_iAchieveLandingFishX10000{ 
		get { return _iAchieveLandingFishX10000.val; }
		set { _iAchieveLandingFishX10000.val = value; }
		}
	public int m_iAchieveLandingLv4FishX5000{ 
		get { return _iAchieveLandingLv4FishX5000.val; }
		set { _iAchieveLandingLv4FishX5000.val = value; }
		}
	public int m_iAchieveMillionG{ 
		get { return _iAchieveMillionG.val; }
		set { _iAchieveMillionG.val = value; }
		}
	public int m_iAchievePutFishAquariumX1000{ 
		get { return _iAchievePutFishAquariumX1000.val; }
		set { _iAchievePutFishAquariumX1000.val = value; }
		}
	public int m_iCastingCount{ 
		get { return _iCastingCount.val; }
		set { _iCastingCount.val = value; }
		}
	public int m_iIndexCount{ 
		get { return _iIndexCount.val; }
		set { _iIndexCount.val = value; }
		}
	public int m_iCatchCount{ 
		get { return _iCatchCount.val; }
		set { _iCatchCount.val = value; }
		}
	/// <summary>
	/// Read-only property returning the list wrapper itself, so callers change its contents in
	/// place rather than replacing it.
	/// </summary>
	public BCryptList < FishingKeyValue > m_listNewItem{ 
		get { return _listNewItem; }
		}
	}
