/* Stand-in for Spin.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Spin (021, TCircuit_DLL_Wrapper) programs a Spin
 * hearing-aid chip over a programming box. This is NOT the vendor's library: it drives no box
 * and no chip. It keeps a blank Spin chip in memory per side (Set_RL_channel 0 left, 1 right),
 * so that what Set_params/Set_config write, Get_params/Get_config read back; Detect reports the
 * chip's platform (9, or what Set_platform_id set) and the MANF_ID and MANF_reserve words of
 * its config block. It fits nothing; its frequency response is a plain model of the memory
 * parameters (Get_FR_array, stubs/ChipResponse.h).
 * Get_/Set_ work on these blocks at any time; the calls that would talk to the box need
 * Initialize first and fail with 1 (errNoProgrammer) after Close.
 * Returns 0 for success (errNone in TErrorCode; there is no driver code for it). */
#define PLATFORM 9      /* TCircuitID.Spin: the Platform_ID the driver accepts */
#define CONFIG_BEFORE_MANF_ID 12
#define CONFIG_AFTER_MANF_ID 16 /* TParameters_Config: 29 shorts */
#define MEMORY_ARRAYS 25
#define BEQ1_ARRAY 8
#include "SpinChip.h"
