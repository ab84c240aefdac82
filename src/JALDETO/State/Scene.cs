namespace JALDETO.State
{
  /// <summary>
  /// The game scene handed to the football controllers; it carries no members yet.
  /// </summary>
  public class Scene
  {
  }
}
