// Small replacement of the tk2d plug-in: the sprite collection type that tk2dRuntime names.
public class tk2dSpriteCollectionData
{
}
