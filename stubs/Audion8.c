/* Stand-in for Audion8.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Audion8 (014, TCircuit_DLL_Wrapper) programs an Audion8
 * hearing-aid chip over a programming box. This is NOT the vendor's library: it drives no box
 * and no chip. It keeps a blank Audion8 chip in memory per side (Set_RL_channel value 0, 1, 2),
 * so that what Set_params/Set_config write, Get_params/Get_config read back; Detect reports the
 * chip's platform (23), versions, MANF_ID and MANF_reserve words from its config block. It fits
 * nothing, and its frequency response is a plain model of the memory parameters (Get_FR_array,
 * stubs/ChipResponse.h).
 * Get_/Set_ work on these blocks at any time; the calls that would talk to the box need
 * InitializeDriver first and fail with 1 (errNoProgrammer) after Close.
 * Returns 0 for success (HI_LIB_OK / ERRCODE_Success, errNone in TErrorCode). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1     /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001  /* TErrorCode.errMethodNotSupported */
#define PLATFORM_AUDION8 23 /* TCircuitID.Audion8: the Platform_ID the driver accepts */

typedef struct { /* TParameters_Config: default alignment, 104 bytes */
    short other[25], AlgVer_Major, AlgVer_Minor, MANF_ID, PlatformID, reserved1, reserved2, test;
    unsigned MANF_reserve[10];
} TParameters_Config;
typedef struct { short v[43][5]; } TParameters_Memory; /* Pack=1, 43 arrays of 5 shorts */
typedef struct {                                       /* TDetect_Data, 60 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, LayoutVersion, MANF_ID, ModelID, reserved[4];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct { float element[65]; } TResponse;
typedef struct { float sng50[11], sng80[11]; short MPO, ResGain; } TTarget;
typedef struct { float sng50[11], sng80[11], CR[8]; short SpeechTK, MPO[8], ResGain, Use_CR; } TTarget2;
typedef struct { unsigned WorkOrder, Clock, NumEvents, EventPtr, Events[512]; } TDataLog;

typedef struct { TParameters_Config config; TParameters_Memory params; TDataLog datalog; short program; } Chip;

static Chip chips[3];
static int open_, blank_done;
static short side, iface, last_error;

static void blank(void)
{
    int i;
    memset(chips, 0, sizeof chips);
    for (i = 0; i < 3; i++) chips[i].config.PlatformID = PLATFORM_AUDION8;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side > 0 && side < 3 ? side : 0]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short InitializeDriver(void) { open_ = 1; return last_error = 0; }
short Close(void) { open_ = 0; return last_error = 0; }
short Connected(void) { return box(); }
short isConnectedStealth(void) { return box(); }
short Get_last_interface_error(void) { return last_error; }

short Detect(TDetect_Data *d)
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

short Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short Set_platform_id(short id) { cur()->config.PlatformID = id; return 0; }
void fill_platform_data(short id) { Set_platform_id(id); }
void init_variables(void) { blank(); }

short Get_DataLog(short version, TDataLog *d) { *d = cur()->datalog; return box(); }
short Reset_DataLog(short version) { memset(&cur()->datalog, 0, sizeof(TDataLog)); return box(); }

short Set_RL_channel(short channel) { side = channel; return 0; }
short Get_RL_channel(short *channel) { *channel = side; return 0; }
short Set_interface_type(short type) { iface = type; return 0; }
short Get_interface_type(short *type) { *type = iface; return 0; }
short Set_active_program(short p) { cur()->program = p; return box(); }
short Get_active_program(short *p) { *p = cur()->program; return box(); }
short SetProgram(short p) { cur()->program = p; return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-40..0 dB in 2 dB steps) and eight channels of 1 kHz (kneepoints 40..75 dB SPL in
 * 5 dB steps). */
static const TResponseModel model = { .memories = 5, .matrix = 39, .eq = 27, .bands = 12, .centre = centre12,
    .eq_min = -40, .eq_step = 2, .channels = 8, .ratio = 3, .tk = 11, .ratio_next = 1, .tk_next = 1,
    .ratios = ratio16, .ratio_values = 16, .tk_min = 40, .tk_step = 5 };

short Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short Get_Voice_Prompt_Language(int *language) { *language = 1; return 0; } /* English */

/* Box commands: nothing to send, so they only report whether the box is open. */
short Read(short page) { return box(); }
short Load(short page) { return box(); }
short Lock(void) { return box(); }
short Audio_on(short active_program) { return box(); }
short Mute(void) { return box(); }
short GetEEPROMData(void) { return box(); }
short SetToTest(short datversion, short manid) { return box(); }
short PlayTone(short freq, short level, short duration) { return box(); }
short TestPrompt(short beeps, short prompt1, short prompt2) { return box(); }
short SetActive_VCPos(short pos) { return box(); }
short SetValidationMode(short mode) { return 0; }
short Set_extension(const char *path) { return 0; }
short Set_mic_response(TResponse *r) { return 0; }
short Set_rec_response(TResponse *r) { return 0; }
short SetRec_Saturation(float level) { return 0; }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
short AutoFit2(short earmold, TTarget2 t) { return NOT_SUPPORTED; }
