/* Stand-in for Audion4.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Audion4 (012, TCircuit_DLL_Wrapper) programs an Audion4
 * hearing-aid chip over a programming box. This is NOT the vendor's library: it drives no box
 * and no chip. It keeps an Audion4 chip in memory per side (Set_RL_channel 0 left, 1 right),
 * blank but for its product style, so that what Set_params/Set_config/Set_MDA write,
 * Get_params/Get_config/Get_MDA read back;
 * Detect reports the chip's platform (21), versions, IDs and first ten MANF_reserve words from
 * its MDA (custom) block. It fits nothing and keeps no passcode; its frequency response is a
 * plain model of the memory parameters (Get_FR_array, stubs/ChipResponse.h).
 * Get_/Set_ work on these blocks at any time; the calls that would talk to the box need
 * InitializeDriver first and fail with 1 (errNoProgrammer) after Close.
 * Returns 0 for success (TErrorCode.Success / Successful, errNone). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1     /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001  /* TErrorCode.errMethodNotSupported */
#define PLATFORM_AUDION4 21 /* TCircuitID.Audion4: the Platform_ID the driver accepts */
/* The product style its maker programs into MANF_reserve word 1 (bits 0-9): style 13 of the
 * driver's product list, an AUDION BTE2. */
#define PRODUCT_STYLE 13

typedef struct {           /* TDetect_Data, 60 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, LayoutVersion, MANF_ID, ModelID, reserved[4];
    unsigned MANF_reserve[10];
} TDetect_Data;
typedef struct { short other[33], VC_Pos; } TParameters_Config; /* 34 shorts, 68 bytes */
typedef struct {           /* TParameters_Custom: default alignment, 396 bytes */
    short AlgVer_Major, AlgVer_Minor, LayoutVersion, ManufacturerID, Platform_ID;
    unsigned ModelID, PassCode, MANF_reserve[94];
} TParameters_Custom;
typedef struct { short v[27][5]; } TParameters_Memory; /* Pack=1, 27 arrays of 5 shorts */
typedef struct { float element[65]; } TResponse;
typedef struct __attribute__((packed)) { /* TTarget, Pack=1, 114 bytes */
    float sng50[11], sng80[11], CR[4];
    short TK, MPO, ResGain, useCR, isNL2;
} TTarget;

typedef struct { TParameters_Config config; TParameters_Custom custom; TParameters_Memory params; short program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface, ceiling, last_error;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].custom.MANF_reserve[1] = chips[1].custom.MANF_reserve[1] = PRODUCT_STYLE;
    chips[0].custom.Platform_ID = chips[1].custom.Platform_ID = PLATFORM_AUDION4;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short InitializeDriver(void) { open_ = 1; return last_error = 0; }
short Close(void) { open_ = 0; return last_error = 0; }
short Connected(void) { return box(); }
short Get_last_interface_error(void) { return last_error; }

short Detect(TDetect_Data *d)
{
    TParameters_Custom *c = &cur()->custom;
    if (box()) return last_error;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->Platform_ID;
    d->AlgVer_Major = c->AlgVer_Major;
    d->AlgVer_Minor = c->AlgVer_Minor;
    d->LayoutVersion = c->LayoutVersion;
    d->MANF_ID = c->ManufacturerID;
    d->ModelID = (short)c->ModelID;
    memcpy(d->MANF_reserve, c->MANF_reserve, sizeof d->MANF_reserve);
    return 0;
}

short Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short Get_MDA(short passcode, short version, TParameters_Custom *c) { *c = cur()->custom; return 0; }
short Set_MDA(short version, TParameters_Custom *c) { cur()->custom = *c; return 0; }
short Set_platform_id(short id) { cur()->custom.Platform_ID = id; return 0; }
short haveAnyParamErrors(void) { return 0; }

short Set_RL_channel(short channel) { side = channel; return 0; }
short Get_RL_channel(short *channel) { *channel = side; return 0; }
short Set_interface_type(short type) { iface = type; return 0; }
short Get_interface_type(short *type) { *type = iface; return 0; }
short Set_active_program(short p) { cur()->program = p; return box(); }
short Get_active_program(short *p) { *p = cur()->program; return box(); }
short SetProgram(short p) { cur()->program = p; return 0; }
short Set_Active_VC_Position(short pos) { cur()->config.VC_Pos = pos; return box(); }
short Set_Autofit_Matrix_gain_ceiling(short c) { ceiling = c; return 0; }
short Get_Autofit_Matrix_gain_ceiling(short *c) { *c = ceiling; return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-30..0 dB in 2 dB steps) and four channels of 2 kHz sharing one kneepoint (40..70 dB
 * SPL in 5 dB steps). */
static const float ratio4[7] = { 1, 1.14f, 1.33f, 1.6f, 2, 2.56f, 4 };
static const TResponseModel model = { .memories = 5, .matrix = 21, .eq = 0, .bands = 12, .centre = centre12,
    .eq_min = -30, .eq_step = 2, .channels = 4, .ratio = 12, .tk = 26, .ratio_next = 1, .tk_next = 0,
    .ratios = ratio4, .ratio_values = 7, .tk_min = 40, .tk_step = 5 };

short Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short Set_mic_response(TResponse *r) { return 0; }
short Set_rec_response(TResponse *r) { return 0; }
short SetRec_Saturation(float level) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short Read(short page) { return box(); }
short Load(short page) { return box(); }
short Lock(short page) { return box(); }
short Audio_on(short active_program) { return box(); }
short Mute(void) { return box(); }
short GetEEPROMData(void) { return box(); }
short SetToTest(short datversion, short manid) { return box(); }
short TestTone(short beeps) { return box(); }

/* The vendor's fitting rule and passcode handling are not here. */
short AutoFit(short datversion, short manid, TTarget *t) { return NOT_SUPPORTED; }
short Set_PassCode(short passcode, short new_passcode) { return NOT_SUPPORTED; }
