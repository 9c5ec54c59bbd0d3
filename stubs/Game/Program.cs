// Stand-in for the game's start-up: the game itself is not here. Like MelonLoader at a game's
// start, it loads every mod in the Mods folder beside this one, applies the mods' Harmony patches
// and calls their OnApplicationStart.
using MelonLoader;

MelonStartup.LoadMods();
