/* Stand-in for ClariDNZ3.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3 (016, TCircuit_DLL_Wrapper, NZ3_* exports)
 * programs a ClariD NZ3 hearing-aid chip over a programming box. This is NOT the vendor's
 * library: it drives no box and no chip. It keeps a blank chip in memory per side
 * (NZ3_set_RL_channel 0 left, 1 right), so that what NZ3_set_params/NZ3_set_config write,
 * NZ3_get_params/NZ3_get_config read back; NZ3_detect reports the chip's platform
 * (PLATFORM_CLARIDNZ3, or what NZ3_set_platform_id set) and the versions, MANF_ID and
 * MANF_reserve words of its config block. It fits nothing; its frequency response is a plain
 * model of the memory parameters (NZ3_get_FR_array, stubs/ChipResponse.h).
 * Get/set work on these blocks at any time; the calls that would talk to the box need
 * NZ3_initialize first and fail with 1 (errNoProgrammer) after NZ3_close.
 * Returns 0 for success (TErrorCode.No_Error, errNone). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1      /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001   /* TErrorCode.errMethodNotSupported */
#define PLATFORM_CLARIDNZ3 19 /* TCircuitID.ClariDNZ3 */

typedef struct {             /* TDetect_Data: 7 shorts, padding, 10 ints: 56 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, MANF_ID, reserved[3];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct {             /* TParameters_Config: 20 shorts, 10 uints: 80 bytes */
    short other1[8], MANF_ID, other2[5], AlgVer_Major, AlgVer_Minor, reserved[3], test;
    unsigned MANF_reserve[10];
} TParameters_Config;
typedef struct { short v[27][4]; } TParameters_Memory; /* Pack=1, 27 arrays of 4 shorts */
typedef struct { float element[65]; } TResponse;
typedef struct { short element[65]; } TResponse_Int;
typedef struct { float sng50[11], sng80[11]; short MPO, ResGain; } TTarget; /* 92 bytes */

typedef struct { TParameters_Config config; TParameters_Memory params; short platform, program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface, last_error;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].platform = chips[1].platform = PLATFORM_CLARIDNZ3;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short NZ3_initialize(void) { open_ = 1; return last_error = 0; }
short NZ3_close(void) { open_ = 0; return last_error = 0; }
short NZ3_connected(void) { return box(); }
short NZ3_get_last_interface_error(void) { return last_error; }

short NZ3_detect(TDetect_Data *d)
{
    Chip *c = cur();
    int i;
    if (box()) return last_error;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->platform;
    d->AlgVer_Major = c->config.AlgVer_Major;
    d->AlgVer_Minor = c->config.AlgVer_Minor;
    d->MANF_ID = c->config.MANF_ID;
    for (i = 0; i < 10; i++) d->MANF_reserve[i] = (int)c->config.MANF_reserve[i];
    return 0;
}

short NZ3_get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short NZ3_set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short NZ3_get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short NZ3_set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short NZ3_set_platform_id(short id) { cur()->platform = id; return 0; }
void fill_platform_data(short id) { NZ3_set_platform_id(id); }

short NZ3_set_RL_channel(short channel) { side = channel; return 0; }
short NZ3_get_RL_channel(short *channel) { *channel = side; return 0; }
short NZ3_set_interface_type(short type) { iface = type; return 0; }
short NZ3_get_interface_type(short *type) { *type = iface; return 0; }
short NZ3_set_active_program(short p) { cur()->program = p; return box(); }
short NZ3_get_active_program(short *p) { *p = cur()->program; return box(); }
short NZ3_SetProgram(short p) { cur()->program = p; return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-39..0 dB in the driver's steps) and four channels of 2 kHz (kneepoints 40..70 dB SPL
 * in 5 dB steps). The _Int form gets a copy, so nothing comes back. */
static const float eq_db[16] = { -39, -35, -31, -27, -24, -21, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0 };
static const TResponseModel model = { .memories = 4, .matrix = 24, .eq = 12, .bands = 12, .centre = centre12,
    .eq_db = eq_db, .eq_values = 16, .channels = 4, .ratio = 2, .tk = 6, .ratio_next = 1, .tk_next = 1,
    .ratios = ratio16, .ratio_values = 16, .tk_min = 40, .tk_step = 5 };

short NZ3_get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short NZ3_get_IntFR_array(short input_level, TResponse_Int *r) { return 0; }
short NZ3_set_mic_response(TResponse *r) { return 0; }
short NZ3_set_mic_response_Int(TResponse_Int *r) { return 0; }
short NZ3_set_rec_response(TResponse *r) { return 0; }
short NZ3_set_rec_response_Int(TResponse_Int *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short NZ3_read(short page) { return box(); }
short read_NZ3(short page) { return box(); }
short NZ3_load(short page) { return box(); }
short NZ3_lock(void) { return box(); }
short NZ3_audio_on(void) { return box(); }
short NZ3_mute(void) { return box(); }
short NZ3_GetEEPROMData(void) { return box(); }
short NZ3_ResetBootStatus(void) { return box(); }
short NZ3_SetToTest(short datversion, short manid) { return box(); }
short NZ3_TestTone(short beeps) { return box(); }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short NZ3_AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
