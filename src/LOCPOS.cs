/*
 * Names fixed scene positions, from BALL_SPAWN at zero through ten pin slots.
 */
using UnityEngine;

public enum LOCPOS
{
	NONE = -1,

	BALL_SPAWN = 0,
	MCAM_START,
	MCAM_END,
	PIN0,
	PIN1,
	PIN2,
	PIN3,
	PIN4,
	PIN5,
	PIN6,
	PIN7,
	PIN8,
	PIN9,
	PINLIFT_START,
	PINLIFT_END,
	PINCLEANER_START,
	PINCLEANER_END,
	GUTTER_HIDE,
	GUTTER_SHOW,
};
