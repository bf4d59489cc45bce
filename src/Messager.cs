using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Client of the game server. Each call posts a Req subclass (it carries the player's nickname) as
/// JSON, {"header": Header, "body": req}, to the address DebugManager holds, through WWW on the
/// system manager's coroutines, and hands the matching Resp to the caller's delegate on a later
/// frame. A reply whose code is not CODE_OK, or no reply, shows its desc (or TEXT_NO_ANSWER) in a
/// Message_Fly instead, and the delegate is not called.
/// </summary>
public class Messager
{
	public delegate void OnResponse<T>(T resp) where T : Resp;

	public const int CODE_OK = 0;
	public const string TEXT_NO_ANSWER = "Network error, please try again later";

	// Command numbers, one per request class; the server answers by these.
	public const int CMD_GET_RANKS = 1;
	public const int CMD_GET_REWARDS = 2;
	public const int CMD_UPLOAD_POINT = 3;
	public const int CMD_GET_PK_RANKS = 4;
	public const int CMD_UPDATE_PK_DATA = 5;
	public const int CMD_UPLOAD_PK_RESULT = 6;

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
	/// Survival ranking.
	/// </summary>
	public void GetRanks(OnResponse<GetRanksResp> onResponse)
	{
		Send(CMD_GET_RANKS, new GetRanksReq(), onResponse);
	}

	/// <summary>
	/// Survival rank rewards waiting for this device.
	/// </summary>
	public void GetRewards(string imei, OnResponse<GetRewardsResp> onResponse)
	{
		GetRewardsReq req = new GetRewardsReq();
		req.imei = imei;
		Send(CMD_GET_REWARDS, req, onResponse);
	}

	/// <summary>
	/// Waves survived and enemies killed in a survival run.
	/// </summary>
	public void UploadPoint(int waveCount, int killCount)
	{
		UploadPointReq req = new UploadPointReq();
		req.counts = waveCount;
		req.hits = killCount;
		Send<UploadPointResp>(CMD_UPLOAD_POINT, req, delegate(UploadPointResp resp) { });
	}

	public void GetPKRanks(OnResponse<GetPKRanksResp> onResponse)
	{
		Send(CMD_GET_PK_RANKS, new GetPKRanksReq(), onResponse);
	}

	/// <summary>
	/// Sends the player's PK snapshot; the reply holds the opponents.
	/// </summary>
	public void UpdatePKData(UpdatePKDataReq req, OnResponse<UpdatePKDataResp> onResponse)
	{
		Send(CMD_UPDATE_PK_DATA, req, onResponse);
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
		Send<UploadPKResultResp>(CMD_UPLOAD_PK_RESULT, req, delegate(UploadPKResultResp resp)
		{
			GameConst.pkRank.win = req.win;
			GameConst.pkRank.lost = req.lost;
			GameConst.pkRank.point = req.point;
		});
	}

	private void Send<T>(int cmd, Req req, OnResponse<T> onResponse) where T : Resp
	{
		SystemManager.GetInstance().StartCoroutine(Post(cmd, req, onResponse));
	}

	private IEnumerator Post<T>(int cmd, Req req, OnResponse<T> onResponse) where T : Resp
	{
		Header header = new Header();
		header.cmd = cmd;
		header.time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
		Dictionary<string, object> message = new Dictionary<string, object>();
		message["header"] = header;
		message["body"] = req;
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		WWW www = new WWW(DebugManager.GetServerURL(), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message)), headers);
		yield return www;
		T resp = www.error == null ? JsonConvert.DeserializeObject<T>(www.text) : null;
		if (resp == null || resp.code != CODE_OK)
		{
			UIManager.ShowMessageFly(resp == null ? TEXT_NO_ANSWER : resp.desc);
		}
		else
		{
			onResponse(resp);
		}
	}
}
