namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A wizard page that can end the navigation: BeforeFinish may refuse, Finish applies it.
    /// </summary>
    public interface IFinishNavigation
    {
        bool FinishNavigation();

        bool BeforeFinish();

        void Finish();
    }
}
