/*
 * Fills a plan slot with waiting time instead of a target; it holds no data.
 */
namespace SupernovaPlanGenerator.Model
{
    public class Pause : SlottableItem
    {
        public Pause() : base()
        {

        }
    }
}
