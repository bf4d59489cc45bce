/*
 * Reply to a ranking request, holding the ranks as a Rank list.
 */
using System.Collections.Generic;

public class GetRanksResp:Resp
{
    public List<Rank> data;
}
