/*
 * Common base for anything a plan slot can hold: targets and pauses.
 */
namespace SupernovaPlanGenerator.Model
{
    public class SlottableItem
    {
        public SlottableItem() { }
    }
}
