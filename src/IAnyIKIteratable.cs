/*
 * Declares a named, switchable unit driven round by round through numbered iterations.
 */
using UnityEngine;

namespace AnyIKLibrary
{
	public interface IAnyIKIteratable
	{
        bool Iterate(int iteration);

        void InitializeRound();

        void FinalizeRound();

        bool isIKEnabled();

        string GetGivenName();

    }
}
