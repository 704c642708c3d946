namespace Icon_Library
{
    /// <summary>
    /// TopMenu's icon 2: Icon1 with the icon2 images.
    /// </summary>
    public class Icon2 : Icon1
    {
        public Icon2()
            : base(Properties.Resources.icon2_a, Properties.Resources.icon2_b, Properties.Resources.icon2_c)
        {
        }
    }
}
