/*
 * Three lottery type codes, 1 to 3: normal card, premium card and weapon.
 */
using UnityEngine;

public class LotteryDefine : MonoBehaviour {
	// 로터리 타입
	public const int TYPE_NORMAL_CARD	= 1;
	public const int TYPE_PREMIUM_CARD	= 2;
	public const int TYPE_WEAPON		= 3;
}
