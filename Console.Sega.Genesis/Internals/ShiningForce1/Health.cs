/*
 * Status flags packed into a 16-bit value, with one bit per named member so that several can be
 * combined; Healthy (0) means no bit is set.
 */
using System;

using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.ShiningForce1
{
  [Flags()]
  public enum Health : ushort
  {
    Healthy = 0,
    Poisoned = 1 << 0,
    Sleep = 1 << 1,
    Cursed = 1 << 2,
    Chipmunk = 1 << 3,
    Muddle1 = 1 << 4,
    Muddle2 = 1 << 5,
    Silence1 = 1 << 6,
    Silence2 = 1 << 7,
    Quick1 = 1 << 8,
    Quick2 = 1 << 9,
    Slow1 = 1 << 10,
    Slow2 = 1 << 11,
    Boost1 = 1 << 12,
    Boost2 = 1 << 13,
    Shield1 = 1 << 14,
    Shield2 = 1 << 15
  }
}
