using System;

/// <summary>
/// Client of the game server. Each call sends a Req subclass (it carries the player's nickname) and
/// hands the matching Resp to the caller's delegate; the transport is not written yet.
/// </summary>
public class Messager
{
	public delegate void OnResponse<T>(T resp) where T : Resp;

	private static Messager instance;

	public static Messager GetInstance()
	{
		if (instance == null)
		{
			instance = new Messager();
		}
		return instance;
	}

	/// <summary>
	/// Waves survived and enemies killed in a survival run.
	/// </summary>
	public void UploadPoint(int waveCount, int killCount)
	{
		throw new NotImplementedException("no request class for the survival points (UploadPointReq) in src");
	}

	/// <summary>
	/// Uploads the PK totals after this match (GameConst.pkRank plus the win or loss and
	/// PKManager.GetPKResultScore) and keeps them in GameConst.pkRank once the server has them.
	/// </summary>
	public void UploadPKResult(bool isWin)
	{
		UploadPKResultReq req = new UploadPKResultReq();
		req.win = GameConst.pkRank.win + (isWin ? 1 : 0);
		req.lost = GameConst.pkRank.lost + (isWin ? 0 : 1);
		req.point = GameConst.pkRank.point + PKManager.GetPKResultScore(isWin);
		Send<UploadPKResultResp>(req, delegate(UploadPKResultResp resp)
		{
			GameConst.pkRank.win = req.win;
			GameConst.pkRank.lost = req.lost;
			GameConst.pkRank.point = req.point;
		});
	}

	private void Send<T>(Req req, OnResponse<T> onResponse) where T : Resp
	{
		throw new NotImplementedException("game server transport");
	}
}
