/*
 * Moves a list entry, named by tag, to a new integer position.
 */
namespace VelteLix
{
    public interface IListMove
    {
        void move(string tag,int newPosition);
    }
}
