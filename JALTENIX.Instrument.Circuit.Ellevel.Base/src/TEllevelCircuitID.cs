namespace JALTENIX.Instrument.Circuit.Ellevel.Base
{
    /// <summary>
    /// Platform IDs the Ellevel chips report on detection; the value equals the circuit's
    /// TCircuitID.
    /// </summary>
    public enum TEllevelCircuitID
    {
        CIRCUIT_ID_ELLEVEL_AUDION8 = 23
    }
}
