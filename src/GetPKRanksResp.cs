/*
 * Reply to a PK ranking request, holding the ranks as a PKRank list.
 */
using System.Collections.Generic;

public class GetPKRanksResp : Resp
{
    public List<PKRank> data;
}
