/*
 * Plain data record pairing a completion flag with an icon name and a claim count.
 */
using UnityEngine;

public class DailySignData
{
    public bool complete;        
    public string icon;          //显示的图标       
    public int count;            //领取数量   
}
