/*
 * Shared declarations: callback delegate shapes taking zero to three typed arguments, plus enums
 * for game screen states, gun types, enemy behaviour states and messenger listener requirements.
 */
using UnityEngine;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public enum GameState
{
	GAMEPLAY,
	GAMEMENU,
	GAMESWITCHWEAPONS,
	GAMESETTING,
	GAMESHOP,
	GAMEOVER,
	GAMESTORE,
	GAMEMAP,
	GAMEPAUSE
}

public enum GunTypeCS
{
	AK47,
	M4A1
}

public enum TerroristStateCS
{
	Idle,
	Hide,
	RandomWalk,
	ReadyFight,
	Fighting,
	FindingPlayer,
	Reload,
	Die
}

public enum MessengerMode
{
	DONT_REQUIRE_LISTENER = 0,
	REQUIRE_LISTENER = 1
}
