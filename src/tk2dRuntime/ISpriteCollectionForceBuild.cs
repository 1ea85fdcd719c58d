/*
 * Declares a contract for reporting whether an object uses a given sprite collection, and for
 * forcing a build.
 */
using UnityEngine;

#pragma warning disable 649

namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
