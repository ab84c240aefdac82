/*
 * State contract with entry and exit hooks and an update taking elapsed time.
 */
namespace JALDETO.State
{
  public interface IState
  {
    void Entered();

    void Update(float deltaTime);

    void Exited();
  }
}
