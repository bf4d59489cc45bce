/*
 * Plain data record: the four-argument constructor sets day, type, count and today, leaving the
 * box-gift fields at false and 0.
 */
using UnityEngine;

public class Gift {
	public int day;
	public int type;
	public int count;
	public int today;

	public bool isGotBoxGift;
	public int boxGiftDay;

	public Gift(){
		
	}

	public Gift(int day, int type, int count, int today){
		this.day = day;
		this.type = type;
		this.count = count;
		this.today = today;
	}
}
