/*
 * Animates one reel of nine. Go starts a fast scroll in Run_Roll_0, then a slow scroll in
 * Run_Roll_1. Each pass shifts the sprites in Roll_Img down one slot and feeds a new one into slot
 * 0. Once the result sprite has settled into slot 1, Roll_Ok is set for the caller to poll.
 * ShowWin then makes Update blink that slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Ani_Roll : MonoBehaviour
{
	public string Roll_PA;

	public int Roll_inx;

	public Image Roll;

	public Image[] Roll_Img;

	public Image Roll_Box;

	public Image Roll_BoxBG;

	public bool Roll_Ok;

	public bool IsWin;

	/// <summary>
	/// Read in pairs: entries 2k and 2k+1 both belong to symbol k, and the blink alternates between
	/// them.
	/// </summary>
	public Sprite[] Roll_Tx;

	public int Roll_Cnt;

	public int Roll_Cnt1;

	public int Roll_Type;

	private bool _show;

	private float NowTimer;

	public Ani_Roll()
	{
		Roll_PA = string.Empty;
	}

	public virtual void Start()
	{
		Roll_Box.gameObject.SetActive(false);
	}

	public virtual void SetIni(Sprite[] _Spr, int _inx)
	{
		Roll_inx = _inx + 1;
		Roll_Cnt = 4 + Roll_inx * 4;
		Roll_Tx = _Spr;
		// Random.Range with ints excludes 9, so the index is an even value from 0 to 16.
		int index = UnityEngine.Random.Range(0, 9) * 2;
		Roll_Img[2].sprite = Roll_Tx[index];
	}

	public virtual void Go(int type)
	{
		Roll_Type = type;
		// The fast pass count grows with the reel index: reel 0 gets 6 passes and reel 8 gets 22,
		// so the reels settle one after another.
		Roll_Cnt = 4 + Roll_inx * 2;
		Roll_PA = "Roll_0";
		Roll_Ok = false;
		Roll_Box.gameObject.SetActive(false);
		Roll_BoxBG.color = Color.white;
		IsWin = false;
	}

	public virtual void ShowWin()
	{
		IsWin = true;
		_show = false;
		DelayTime_Zero();
	}

	public virtual void Update()
	{
		switch (Roll_PA)
		{
		case "Roll_0":
			Run_Roll_0();
			break;
		case "Roll_1":
			Run_Roll_1();
			break;
		case "Roll_OK":
			break;
		}
		// Alternates between the two sprites of the result symbol every 0.15 seconds until Go
		// clears IsWin.
		if (IsWin && DelayTime_Chk(0.15f))
		{
			_show = !_show;
			DelayTime_Zero();
			if (_show)
			{
				Roll_Img[1].sprite = Roll_Tx[Roll_Type * 2 + 1];
			}
			else
			{
				Roll_Img[1].sprite = Roll_Tx[Roll_Type * 2];
			}
		}
	}

	public virtual void Run_Roll_0()
	{
		int index = 0;
		Vector3 localPosition = Roll.rectTransform.localPosition;
		localPosition.y = Roll.rectTransform.localPosition.y - 16f;
		Roll.rectTransform.localPosition = localPosition;
		// The reel drops 16 per frame, so from 0 it passes -72 after five frames at -80. It then
		// snaps back to 0 and shifts the sprites down one slot.
		if (Roll.rectTransform.localPosition.y >= -72f)
		{
			return;
		}
		localPosition = Roll.rectTransform.localPosition;
		localPosition.y = 0f;
		Roll.rectTransform.localPosition = localPosition;
		Roll_Img[3].sprite = Roll_Img[2].sprite;
		Roll_Img[2].sprite = Roll_Img[1].sprite;
		Roll_Img[1].sprite = Roll_Img[0].sprite;
		index = UnityEngine.Random.Range(0, 9) * 2;
		Roll_Cnt--;
		if (Roll_Cnt == 0)
		{
			// On the last fast pass the result sprite enters slot 0, and the two slow passes that
			// follow move it into slot 1.
			Roll_PA = "Roll_1";
			Roll_Img[0].sprite = Roll_Tx[Roll_Type * 2];
			Roll_Cnt1 = 2;
		}
		else
		{
			Roll_Img[0].sprite = Roll_Tx[index];
		}
	}

	public virtual void Run_Roll_1()
	{
		int index = 0;
		Vector3 localPosition = Roll.rectTransform.localPosition;
		localPosition.y = Roll.rectTransform.localPosition.y - 4f;
		Roll.rectTransform.localPosition = localPosition;
		// The exact match holds because y restarts at 0 and 72 is a multiple of the 4 step. The
		// second hit stops the reel at -72 without snapping back.
		if (Roll.rectTransform.localPosition.y != -72f)
		{
			return;
		}
		Roll_Cnt1--;
		if (Roll_Cnt1 == 0)
		{
			Roll_PA = "Roll_OK";
			Roll_Ok = true;
			return;
		}
		localPosition = Roll.rectTransform.localPosition;
		localPosition.y = 0f;
		Roll.rectTransform.localPosition = localPosition;
		Roll_Img[3].sprite = Roll_Img[2].sprite;
		Roll_Img[2].sprite = Roll_Img[1].sprite;
		Roll_Img[1].sprite = Roll_Img[0].sprite;
		index = UnityEngine.Random.Range(0, 9) * 2;
		Roll_Img[0].sprite = Roll_Tx[index];
	}

	/// <summary>
	/// Returns true only once more than _time seconds have passed since the last DelayTime_Zero.
	/// </summary>
	public virtual bool DelayTime_Chk(float _time)
	{
		if (Time.time <= NowTimer + _time)
		{
			return false;
		}
		return true;
	}

	public virtual void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}
}
