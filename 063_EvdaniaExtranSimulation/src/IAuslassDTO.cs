namespace Evdania.Extran.Simulation
{
    public interface IAuslassDTO : IKnotenDTO
    {
        //Aktueller externer Wasserstand
        double Aussenwasserstand { get; set; }

        double FrachtMaxGet(int index);
        double FrachtSummeGet(int index);

        /// <summary>
        /// OnlineAussenwasserstandStop is the matching call that ends it.
        /// </summary>
        void OnlineAussenwasserstand(double wasserstand);

        void OnlineAussenwasserstandStop();

        /// <summary>
        /// sohlHoehe is passed by ref, so the implementation may change the caller's variable.
        /// </summary>
        double HaltungVolumen(ref double sohlHoehe, double[] volume);

        /// <summary>
        /// Eckdaten der Abgabe eines Stoffs am Auslass
        /// </summary>
        AuslassEckdatenStoff AuslassEckdaten(int index);
    }
}
