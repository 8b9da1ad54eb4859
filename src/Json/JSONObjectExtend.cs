/*
 * The table rows of a JSON file: GetList gives each element of an array field as a Json.Value.
 */
using System.Collections.Generic;

public static class JSONObjectExtend
{
    public static List<Json.Value> GetList(this JSONObject json, string strKey)
    {
        List<Json.Value> list = new List<Json.Value>();
        JSONObject arr = json.GetField(strKey);
        if (arr.list != null)
        {
            foreach (JSONObject row in arr.list)
            {
                list.Add(new Json.Value(row));
            }
        }
        return list;
    }
}
