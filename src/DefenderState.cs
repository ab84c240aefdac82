/// <summary>
/// Three defender states: idle, waiting to jump, and jumping.
/// </summary>
enum DefenderState
{
    idle,
    waittojump,
    jump,
}
