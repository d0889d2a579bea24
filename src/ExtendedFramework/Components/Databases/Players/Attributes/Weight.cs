namespace RalneVik.ExtendedFramework.Components.Databases.Players.Attributes
{
    /// <summary>
    /// Weight in whole pounds, from 0 to 65535; no fractional part is kept.
    /// </summary>
    public class Weight
    {
        ushort _pounds;
        public ushort pPounds { get { return _pounds; } }

        public Weight( ushort pounds )
        {
            _pounds = pounds;
        }
    }
}
