/* Stand-in for NZDriver.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.NZDriver (020, TCircuit_DLL_Wrapper, NZ_* exports) programs
 * a Near Zero hearing-aid chip over a programming box. This is NOT the vendor's library: it
 * drives no box and no chip. It keeps a blank chip in memory per side (NZ_set_RL_channel 0 left,
 * 1 right), so that what NZ_set_params/NZ_set_config write, NZ_get_params/NZ_get_config read
 * back; NZ_detect reports the chip's platform (PLATFORM_NZ, or what NZ_set_platform_id set) and
 * the versions, MANF_ID and four MANF_reserve words of its config block. It fits nothing; its
 * frequency response is a plain model of the memory parameters (NZ_get_FR_array,
 * stubs/ChipResponse.h).
 * Get/set work on these blocks at any time; the calls that would talk to the box need
 * NZ_initialize first and fail with 1 (errNoProgrammer) after NZ_close.
 * Returns 0 for success (TErrorCode.Success, errNone). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1    /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001 /* TErrorCode.errMethodNotSupported */
#define PLATFORM_NZ 22     /* TCircuitID.Ellevel_NZ (= NearZero) and TCircuitPlatform.INTUITION2CU */

typedef struct {           /* TDetect_Data: 7 shorts, padding, 10 ints: 56 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, MANF_ID, reserved[3];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct {           /* TParameters_Config: default alignment, 84 bytes */
    short other[23], MANF_ID;
    unsigned MANF_reserve[4];
    short aux1;
    unsigned reserved1;
    short reserved2, reserved3, test, AlgVer_Major, AlgVer_Minor;
} TParameters_Config;
typedef struct { short v[29][4]; } TParameters_Memory; /* Pack=1, 29 arrays of 4 shorts */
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
    chips[0].platform = chips[1].platform = PLATFORM_NZ;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short NZ_initialize(void) { open_ = 1; return last_error = 0; }
short NZ_close(void) { open_ = 0; return last_error = 0; }
short NZ_connected(void) { return box(); }
short NZ_get_last_interface_error(void) { return last_error; }

short NZ_detect(TDetect_Data *d)
{
    Chip *c = cur();
    int i;
    if (box()) return last_error;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->platform;
    d->AlgVer_Major = c->config.AlgVer_Major;
    d->AlgVer_Minor = c->config.AlgVer_Minor;
    d->MANF_ID = c->config.MANF_ID;
    for (i = 0; i < 4; i++) d->MANF_reserve[i] = (int)c->config.MANF_reserve[i];
    return 0;
}

short NZ_get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short NZ_set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short NZ_get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short NZ_set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short NZ_set_platform_id(short id) { cur()->platform = id; return 0; }
void fill_platform_data(short id) { NZ_set_platform_id(id); }

short NZ_set_RL_channel(short channel) { side = channel; return 0; }
short NZ_get_RL_channel(short *channel) { *channel = side; return 0; }
short NZ_set_interface_type(short type) { iface = type; return 0; }
short NZ_get_interface_type(short *type) { *type = iface; return 0; }
short NZ_set_active_program(short p) { cur()->program = p; return box(); }
short NZ_get_active_program(short *p) { *p = cur()->program; return box(); }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, ten
 * equalizer bands (-10..5 dB in 2.5 dB steps) and two channels, low (LC_ratio, LC_threshold) and
 * high (HC_ratio, HC_threshold, four rows before them), with kneepoints 40..70 dB SPL in 5 dB
 * steps. The _Int form gets a copy, so nothing comes back. */
static const float centre10[10] = { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 6500 };
static const TResponseModel model = { .memories = 4, .matrix = 25, .eq = 15, .bands = 10, .centre = centre10,
    .eq_min = -10, .eq_step = 2.5f, .channels = 2, .ratio = 11, .tk = 12, .ratio_next = -4, .tk_next = -4,
    .ratios = ratio7, .ratio_values = 7, .tk_min = 40, .tk_step = 5 };

short NZ_get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short NZ_get_IntFR_array(short input_level, TResponse_Int *r) { return 0; }
short NZ_set_mic_response(TResponse *r) { return 0; }
short NZ_set_mic_response_Int(TResponse_Int *r) { return 0; }
short NZ_set_rec_response(TResponse *r) { return 0; }
short NZ_set_rec_response_Int(TResponse_Int *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short NZ_read(short page) { return box(); }
short read_NZ1(short page) { return box(); }
short NZ_load(short page) { return box(); }
short NZ_lock(void) { return box(); }
short NZ_audio_on(void) { return box(); }
short NZ_mute(void) { return box(); }
short NZ_ResetBootStatus(void) { return box(); }
short NZ_SetToTest(short datversion, short manid) { return box(); }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short NZ_AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
