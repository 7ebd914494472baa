namespace dragonbar.Model
{
    /// <summary>
    /// MicView's model is the bar's model under the name that MicView uses.
    /// </summary>
    public class MicViewModel : SmallDragonBarModel
    {
        public MicViewModel(SmallDragonBar view) : base(view)
        {
        }
    }
}
