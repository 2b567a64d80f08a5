/* Stand-in for Ethos.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Ethos (018, TCircuit_DLL_Wrapper, Ethos_* exports) programs
 * an Ethos hearing-aid chip over a programming box. This is NOT the vendor's library: it drives
 * no box and no chip. It keeps a blank Ethos chip in memory per side (Ethos_Set_RL_channel
 * 0 left, 1 right), so that what Ethos_Set_params/Ethos_Set_config write,
 * Ethos_Get_params/Ethos_Get_config read back; Ethos_Detect reports the chip's platform
 * (PLATFORM_ETHOS), versions, MANF_ID and MANF_reserve words from its config block. It fits
 * nothing; its frequency response is a plain model of the memory parameters (Ethos_Get_FR_array,
 * stubs/ChipResponse.h).
 * Get/set work on these blocks at any time; the calls that would talk to the box need
 * Ethos_Initialize first and fail with 1 (errNoProgrammer) after Ethos_Close.
 * Returns 0 for success (TErrorCode.NoError / AHIDLL_NoError, errNone). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1    /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001 /* TErrorCode.errMethodNotSupported */
#define PLATFORM_ETHOS 10  /* TCircuitID.Ethos_ED1 (= Ethos): the Platform_ID the driver accepts */

typedef struct {           /* TDetect_Data: 8 shorts, 10 ints: 56 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, MANF_ID, reserved[4];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct {           /* TParameters_Config: 26 shorts, 10 uints: 92 bytes */
    short other1[7], MANF_ID, other2[12], PlatformID, AlgVer_Major, AlgVer_Minor, reserved[2], test;
    unsigned MANF_reserve[10];
} TParameters_Config;
typedef struct { short v[43][5]; } TParameters_Memory; /* Pack=1, 43 arrays of 5 shorts */
typedef struct { float element[65]; } TResponse;
typedef struct { short element[65]; } TResponse_Int;
typedef struct { float sng50[11], sng80[11]; short MPO, ResGain; } TTarget; /* 92 bytes */
typedef struct { unsigned WorkOrder, Clock, NumEvents, EventPtr, Events[512]; } TDataLog;

typedef struct { TParameters_Config config; TParameters_Memory params; TDataLog datalog; short vc_start, program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface, last_error;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].config.PlatformID = chips[1].config.PlatformID = PLATFORM_ETHOS;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short Ethos_Initialize(void) { open_ = 1; return last_error = 0; }
short Ethos_Close(void) { open_ = 0; return last_error = 0; }
short Ethos_Connected(void) { return box(); }
short Ethos_Get_last_interface_error(void) { return last_error; }

short Ethos_Detect(TDetect_Data *d)
{
    TParameters_Config *c = &cur()->config;
    int i;
    if (box()) return last_error;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->PlatformID;
    d->AlgVer_Major = c->AlgVer_Major;
    d->AlgVer_Minor = c->AlgVer_Minor;
    d->MANF_ID = c->MANF_ID;
    for (i = 0; i < 10; i++) d->MANF_reserve[i] = (int)c->MANF_reserve[i];
    return 0;
}

short Ethos_Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short Ethos_Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short Ethos_Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short Ethos_Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short Ethos_Set_platform_id(short id) { cur()->config.PlatformID = id; return 0; }
void fill_platform_data(short id) { Ethos_Set_platform_id(id); }
void init_variables(void) { blank(); }

short Ethos_Get_DataLog(short version, TDataLog *d) { *d = cur()->datalog; return box(); }
short Ethos_Reset_DataLog(short version) { memset(&cur()->datalog, 0, sizeof(TDataLog)); return box(); }

short Ethos_Set_RL_channel(short channel) { side = channel; return 0; }
short Ethos_Get_RL_channel(short *channel) { *channel = side; return 0; }
short Ethos_Set_interface_type(short type) { iface = type; return 0; }
short Ethos_Get_interface_type(short *type) { *type = iface; return 0; }
short Ethos_Set_active_program(short p) { cur()->program = p; return box(); }
short Ethos_Get_active_program(short *p) { *p = cur()->program; return box(); }
short Ethos_SetProgram(short p) { cur()->program = p; return 0; }
short Ethos_SetVC_Start(short start) { cur()->vc_start = start; return box(); }
short Ethos_GetVC_Start(short *start) { *start = cur()->vc_start; return box(); }
short Ethos_SetValidationMode(short mode) { return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-40..0 dB in 2 dB steps) and eight channels of 1 kHz (kneepoints 40..75 dB SPL in
 * 5 dB steps). The _Int form gets a copy, so nothing comes back. */
static const TResponseModel model = { .memories = 5, .matrix = 39, .eq = 27, .bands = 12, .centre = centre12,
    .eq_min = -40, .eq_step = 2, .channels = 8, .ratio = 3, .tk = 11, .ratio_next = 1, .tk_next = 1,
    .ratios = ratio16, .ratio_values = 16, .tk_min = 40, .tk_step = 5 };

short Ethos_Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short Ethos_Get_IntFR_array(short input_level, TResponse_Int *r) { return 0; }
short Ethos_Set_mic_response(TResponse *r) { return 0; }
short Ethos_Set_mic_response_Int(TResponse_Int *r) { return 0; }
short Ethos_Set_rec_response(TResponse *r) { return 0; }
short Ethos_Set_rec_response_Int(TResponse_Int *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short Ethos_Read(short page) { return box(); }
short Ethos_Load(short page) { return box(); }
short Ethos_Lock(void) { return box(); }
short Ethos_Audio_on(short active_program) { return box(); }
short Ethos_Mute(void) { return box(); }
short Ethos_GetEEPROMData(void) { return box(); }
short Ethos_SetToTest(short datversion, short manid) { return box(); }
short Ethos_TestTone(short beeps) { return box(); }
short Ethos_PlayTone(short freq, short level, short duration) { return box(); }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short Ethos_AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
