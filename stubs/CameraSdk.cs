// The camera SDK (a device and its P2P server, plain stand-in): players and IO control print a line and answer 0, or a negative error.
using System.Collections.Generic;

internal partial class Module1 {
#region CameraSdk
private static readonly HashSet<uint> players = new HashSet<uint>();
private static uint nextPlayer = 1;
/// <summary>Error for a player handle never handed out or a session of 0.</summary>
internal const int AV_ER_INVALID_ARG = -20000;
internal static uint apiCreateObj(uint type, int a, int b, int c) { uint player = nextPlayer++; players.Add(player); Host($"sdk player {player} created (type {type})"); return player; }
internal static int apiStopPlayback(uint player) { if (!players.Contains(player)) { return AV_ER_INVALID_ARG; } Host($"sdk player {player} playback stopped"); return 0; }
internal static int apiStopAudioPlayback(int player) { if (!players.Contains((uint)player)) { return AV_ER_INVALID_ARG; } Host($"sdk player {player} audio stopped"); return 0; }
internal static unsafe int apiSendIOCtrl(int session, int type, byte* data, uint size) { if (session == 0) { return AV_ER_INVALID_ARG; } Host($"sdk session {session} io control {type} ({size} bytes)"); return 0; }
#endregion
}
