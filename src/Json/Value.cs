/*
 * Wraps a JSONObject, either given directly or parsed from text, and forwards string-key lookups
 * to it.
 */
using Json;

namespace Json
{
	public class Value
	{
		public JSONObject m_json;
		
		public Value( JSONObject json ) { m_json = json; }
		public Value( string text ) { m_json = new JSONObject( text ); }

		public JSONObject this[ string key ]
		{
			get { return m_json[ key ]; }
		}
	}
}
