 
 namespace JALTENIX.App.Types
 {
     public enum TStyleMatrix
     {
         Standard,
         Power,
         HighPower
     }
 
     public enum TVolumeControlType
     {
         Analog,
         Digital,
         Rocker,
         None
     }
 
     /// <summary>
     /// The device states available to the HW Platform
     /// </summary>
     public enum TCircuitState
     {
         /// <summary>
         /// Default value of the enum, so an uninitialised state reads as Unassigned.
         /// </summary>
         Unassigned,
         Detected,
         Read,
         Modified,
         Saved
     }
 
     //The numbers next to the Tautofittype is to ensure that the same Autofit values are used between different hearing instruments
     public enum TAutofitType
     {
         /// <summary>
         /// Values are explicit so every instrument maps a preset to the same number; changing or
         /// reusing one breaks that match.
         /// </summary>
         NormalWDRC = 0x0,
         AGCo = 0x1,
         Linear = 0x2,
         RestaurantParty = 0x3,
         TelephoneInductionLoop = 0x4,
         Music = 0x5,
         HomeOfficeTV = 0x6,
         TheaterWorshipHall = 0x7,
         IntenseNoise = 0x8,
         AutoAdapt = 0x9,
         AutoSceneDetection = 0xa,
         SpeechOptimizer = 0xb,
         BackgroundNoiseCarMachines = 0xc,
         /// <summary>
         /// Kept outside the 0x0–0xc run so it can't collide with a real preset, and new presets
         /// can be added below it without renumbering.
         /// </summary>
         Undefined = 0xFF,
     }
}
