/*
 * Reply to a PK data upload: a list of player records that mirror the request's fields, each with
 * a nested rank under current holding win, lost and point. Each record also has winCount,
 * winProbability and groupName fields, initialized to 0, 0 and an empty string.
 */
using System.Collections.Generic;

public class UpdatePKDataResp:Resp
{
     public List<PKPlayerData> data;
}
public class PKPlayerData
{
    public string playerid;
    public string playername;
    public int lv;
    public int hp;                     
    public int weapon1;             
    public int weapon1lv;     
    public PKPlayerRank pkData;

    public int winCount = 0;
    public float winProbability = 0;
    public string groupName = "";

    public int fire;
    public int team;
    public int chc1;
    public int clip1;
    public int reclipspeed1;
    public int trajectory1;

    public int weapon2;
    public int chc2;
    public int clip2;
    public int reclipspeed2;
    public int trajectory2;
}
public class PKPlayerRank
{
    public PKPlayerCurrentRank current;
}
public class PKPlayerCurrentRank
{
    public string pid;    
    public int win;         
    public int lost;        
    public int point;
}
