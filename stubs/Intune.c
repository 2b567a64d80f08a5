/* Stand-in for Intune.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Intune (019, TCircuit_DLL_Wrapper, InTune_* exports)
 * programs an InTune hearing-aid chip over a programming box. This is NOT the vendor's library:
 * it drives no box and no chip. It keeps a blank InTune chip in memory per side
 * (InTune_Set_RL_channel 0 left, 1 right), so that what InTune_Set_params/InTune_Set_config
 * write, InTune_Get_params/InTune_Get_config read back; InTune_Detect reports the chip's
 * platform (PLATFORM_INTUNE, or what InTune_Set_platform_id set) and the versions, MANF_ID and
 * MANF_reserve words of its config block. It fits nothing; its frequency response is a plain
 * model of the memory parameters (InTune_Get_FR_array, stubs/ChipResponse.h).
 * Get/set work on these blocks at any time; the calls that would talk to the box need
 * InTune_Initialize first and fail with 1 (errNoProgrammer) after InTune_Close.
 * Returns 0 for success (TErrorCode.errNoError / NoError, errNone). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1    /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001 /* TErrorCode.errMethodNotSupported */
#define PLATFORM_INTUNE 7  /* TCircuitID.ciUH_Intune (= InTune): the Platform_ID the driver accepts */

typedef struct {           /* TDetect_Data: 8 shorts, 10 ints: 56 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, MANF_ID, reserved[4];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct {           /* TParameters_Config: 24 shorts, 10 uints: 88 bytes */
    short other1[10], MANF_ID, other2[6], AlgVer_Major, AlgVer_Minor, reserved[4], test;
    unsigned MANF_reserve[10];
} TParameters_Config;
typedef struct { short v[27][5]; } TParameters_Memory; /* Pack=1, 27 arrays of 5 shorts */
typedef struct { float element[65]; } TResponse;
typedef struct { short element[65]; } TResponse_Int;
typedef struct { float sng50[11], sng80[11]; short MPO, ResGain; } TTarget; /* 92 bytes */
typedef struct { short element[33]; } TVC_Array;

typedef struct { TParameters_Config config; TParameters_Memory params; short platform, program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface, last_error;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].platform = chips[1].platform = PLATFORM_INTUNE;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short InTune_Initialize(void) { open_ = 1; return last_error = 0; }
short InTune_Close(void) { open_ = 0; return last_error = 0; }
short InTune_Connected(void) { return box(); }
short InTune_Get_last_interface_error(void) { return last_error; }

short InTune_Detect(TDetect_Data *d)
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

short InTune_Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short InTune_Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short InTune_Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short InTune_Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short InTune_Set_platform_id(short id) { cur()->platform = id; return 0; }
void fill_platform_data(short id) { InTune_Set_platform_id(id); }

short InTune_Set_RL_channel(short channel) { side = channel; return 0; }
short InTune_Get_RL_channel(short *channel) { *channel = side; return 0; }
short InTune_Set_interface_type(short type) { iface = type; return 0; }
short InTune_Get_interface_type(short *type) { *type = iface; return 0; }
short InTune_Set_active_program(short p) { cur()->program = p; return box(); }
short InTune_Get_active_program(short *p) { *p = cur()->program; return box(); }
short Intune_SetProgram(short p) { cur()->program = p; return 0; } /* sic: "Intune_" in the wrapper */
short InTune_SetValidationMode(short mode) { return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-40..0 dB in 2 dB steps) and four channels of 2 kHz (kneepoints 45..75 dB SPL in
 * 5 dB steps). The _Int form gets a copy, so nothing comes back. */
static const TResponseModel model = { .memories = 5, .matrix = 24, .eq = 12, .bands = 12, .centre = centre12,
    .eq_min = -40, .eq_step = 2, .channels = 4, .ratio = 2, .tk = 6, .ratio_next = 1, .tk_next = 1,
    .ratios = ratio16, .ratio_values = 16, .tk_min = 45, .tk_step = 5 };

short InTune_Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short InTune_Get_IntFR_array(short input_level, TResponse_Int *r) { return 0; }
short InTune_Set_mic_response(TResponse *r) { return 0; }
short InTune_Set_mic_response_Int(TResponse_Int *r) { return 0; }
short InTune_Set_rec_response(TResponse *r) { return 0; }
short InTune_Set_rec_response_Int(TResponse_Int *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short InTune_Read(short page) { return box(); }
short read_InTune(short page) { return box(); }
short InTune_Load(short page) { return box(); }
short InTune_Lock(void) { return box(); }
short InTune_Audio_on(void) { return box(); }
short InTune_Mute(void) { return box(); }
short InTune_GetEEPROMData(void) { return box(); }
short InTune_ResetBootStatus(void) { return box(); }
short InTune_SetToTest(short datversion, short manid) { return box(); }
short InTune_TestTone(short beeps) { return box(); }
short InTune_PlayTone(short freq, short level, short duration) { return box(); }
short InTune_LoadVCTable(TVC_Array *table) { return box(); }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short InTune_AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
