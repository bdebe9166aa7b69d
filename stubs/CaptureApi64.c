/*
 * Plain stand-in for the capture card's SDK library, CaptureApi64.dll, used by the tests on
 * Linux, where neither the card nor its library can be had. It holds only the functions the
 * demo calls, with the structs of src/CAPInterface.cs, src/CAPTURE_RECORD_DEC.cs and
 * src/CaptureAPI.cs mirrored field for field. It shows one card, index 0, draws no preview,
 * captures black frames and encodes nothing.
 * Build: gcc -shared -fPIC -o CaptureApi64.dll CaptureApi64.c
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

enum /* SF_ERRORCODE */
{
    SF_OK = 0,
    EF_ERROR_PARAMETER = 1,
    EF_FAIL = 4,
    EF_HANDLE = 5,
    EF_NOINTERFACE = 6
};

enum /* SF_IMAGETYPE */
{
    IMAGE_TYPE_BMP = 1,
    IMAGE_TYPE_YUY2 = 5
};

#define AVS_CARD_TYPE_CAPTUREHDMI 0x7080
#define CARD_SERIAL_NUMBER 20261214u
#define INPUT_WIDTH 1920u
#define INPUT_HEIGHT 1080u
#define INPUT_FRAME_DURATION 400000u /* 100 ns units: 25 fps */

typedef struct
{
    uint32_t uiCardType;
    uint32_t uiCardNumber;
} CAPTURE_CARD_NUMINFO;

typedef struct
{
    uint32_t uiCardType;
    uint32_t uicardindex;
    int32_t lSerialNumber;
    int32_t lChannelIndex;
    int32_t lDIPNumber;
    uint16_t chCardName[256];
    uint16_t chVideoFilterName[256];
    uint16_t chAudioFilterName[256];
} FILTER_CAPTURE;

typedef struct
{
    uint32_t uiTotalCardNumber;
    uint32_t uiCardTypeNumber;
    uint32_t uiFilterNumber;
    CAPTURE_CARD_NUMINFO td_CardNumInfo[6];
    FILTER_CAPTURE td_CaptureFilter[24];
} ALRONIA_PROPERTY_CAPTURE;

typedef struct
{
    int32_t Left;
    int32_t Top;
    int32_t Right;
    int32_t Bottom;
} SF_RECT;

typedef struct
{
    uint32_t dwVersion;
    uint32_t dwImageType;
    uint32_t dwCaptureType;
    int32_t bOverlayMix;
    uint32_t dwDurationMode;
    uint32_t dwDuration;
    uint32_t dwCapNumPerSec;
    SF_RECT rcCapRect;
    const uint16_t *lpFileName;
} CAPTURE_IMAGE_DEC;

typedef struct
{
    int32_t enable;
    uint32_t video_width;
    uint32_t video_height;
    uint32_t frame_duration;
    int32_t video_bitrate;
    int32_t codec_context_qmax;
    int32_t channels;
    int32_t samples_per_sec;
    int32_t bits_persample;
    int32_t mux_type;
    const uint16_t *file_path;
    int32_t bisrecord;
    int32_t recordtime;
    int32_t EncoderType;
} CAPTURE_RECORD_DEC;

typedef int (*VIDEOEVENTCALLBACK)(void *pobj, void *pdata, uint32_t len, uint32_t width,
                                  uint32_t height, uint32_t starttime, uint32_t endtime);

/* The one card's capture object; its address is the capture handle. */
typedef struct
{
    FILE *record;
    struct timespec recordStart;
    uint32_t recordFrameDuration;
    VIDEOEVENTCALLBACK callback;
    void *userData;
} CAPTURE_OBJECT;

static CAPTURE_OBJECT s_card;

static const char *CARD_NAME = "HDMI Capture 0";
static const char *VIDEO_FILTER_NAME = "HDMI Capture 0 Video";
static const char *AUDIO_FILTER_NAME = "HDMI Capture 0 Audio";

static void copy_name(uint16_t *dst, const char *src)
{
    while ((*dst++ = (uint16_t)(unsigned char)*src++) != 0)
    {
    }
}

/* Opens a file whose UTF-16 path the caller hands in. */
static FILE *open_utf16(const uint16_t *path, const char *mode)
{
    char utf8[4096];
    size_t n = 0;

    for (; path && *path && n + 4 < sizeof(utf8); path++)
    {
        uint32_t c = *path;
        if (c >= 0xD800 && c < 0xDC00 && path[1] >= 0xDC00 && path[1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (*++path - 0xDC00);
        }
        if (c < 0x80)
        {
            utf8[n++] = (char)c;
        }
        else if (c < 0x800)
        {
            utf8[n++] = (char)(0xC0 | (c >> 6));
            utf8[n++] = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            utf8[n++] = (char)(0xE0 | (c >> 12));
            utf8[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            utf8[n++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            utf8[n++] = (char)(0xF0 | (c >> 18));
            utf8[n++] = (char)(0x80 | ((c >> 12) & 0x3F));
            utf8[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            utf8[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    utf8[n] = 0;
    return fopen(utf8, mode);
}

static void put_le(unsigned char *p, uint32_t v, int bytes)
{
    for (int i = 0; i < bytes; i++)
    {
        p[i] = (unsigned char)(v >> (8 * i));
    }
}

/* A black YUY2 frame: Y 16, U and V 128. */
static unsigned char *black_yuy2(uint32_t width, uint32_t height, uint32_t *len)
{
    *len = width * height * 2;
    unsigned char *frame = malloc(*len);
    for (uint32_t i = 0; frame && i < *len; i += 2)
    {
        frame[i] = 16;
        frame[i + 1] = 128;
    }
    return frame;
}

int Garrovex_Initialize(void)
{
    return SF_OK;
}

int Garrovex_GetDeviceInfo(ALRONIA_PROPERTY_CAPTURE *info)
{
    FILTER_CAPTURE *filter = &info->td_CaptureFilter[0];

    info->uiTotalCardNumber = 1;
    info->uiCardTypeNumber = 1;
    info->uiFilterNumber = 1;
    info->td_CardNumInfo[0].uiCardType = AVS_CARD_TYPE_CAPTUREHDMI;
    info->td_CardNumInfo[0].uiCardNumber = 1;

    filter->uiCardType = AVS_CARD_TYPE_CAPTUREHDMI;
    filter->uicardindex = 0;
    filter->lSerialNumber = (int32_t)CARD_SERIAL_NUMBER;
    filter->lChannelIndex = 0;
    filter->lDIPNumber = 0;
    copy_name(filter->chCardName, CARD_NAME);
    copy_name(filter->chVideoFilterName, VIDEO_FILTER_NAME);
    copy_name(filter->chAudioFilterName, AUDIO_FILTER_NAME);
    return SF_OK;
}

int Garrovex_GetDeviceName(uint32_t index, uint16_t *name)
{
    if (index != 0)
    {
        return EF_ERROR_PARAMETER;
    }
    copy_name(name, CARD_NAME);
    return SF_OK;
}

int Garrovex_GetDeviceSerialNum(uint32_t index, uint32_t *serial)
{
    if (index != 0)
    {
        return EF_ERROR_PARAMETER;
    }
    *serial = CARD_SERIAL_NUMBER;
    return SF_OK;
}

int Garrovex_CreateCaptureObject(uint32_t index, void *hWnd, CAPTURE_OBJECT **handle,
                                 void *audioLeft, void *audioRight)
{
    if (index != 0)
    {
        return EF_ERROR_PARAMETER;
    }
    *handle = &s_card;
    return SF_OK;
}

int Garrovex_StopRecordFile(CAPTURE_OBJECT *handle)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    if (handle->record != NULL)
    {
        fclose(handle->record);
        handle->record = NULL;
    }
    return SF_OK;
}

int Garrovex_DeleteCaptureObject(CAPTURE_OBJECT *handle)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    Garrovex_StopRecordFile(handle);
    handle->callback = NULL;
    handle->userData = NULL;
    return SF_OK;
}

int Garrovex_ShowVideoProperty(CAPTURE_OBJECT *handle, void *hWnd)
{
    return handle == NULL ? EF_HANDLE : SF_OK;
}

int Garrovex_GetVideoResolutionEx(CAPTURE_OBJECT *handle, uint32_t *width, uint32_t *height,
                                  uint32_t *frameDuration, int32_t model)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    *width = INPUT_WIDTH;
    *height = INPUT_HEIGHT;
    *frameDuration = INPUT_FRAME_DURATION;
    return SF_OK;
}

int Garrovex_CaptureImageStart(CAPTURE_OBJECT *handle, const CAPTURE_IMAGE_DEC *dec)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    const SF_RECT *rc = &dec->rcCapRect;
    if (rc->Right <= rc->Left || rc->Bottom <= rc->Top)
    {
        return EF_ERROR_PARAMETER;
    }
    if (dec->dwImageType != IMAGE_TYPE_BMP && dec->dwImageType != IMAGE_TYPE_YUY2)
    {
        return EF_NOINTERFACE;
    }

    uint32_t width = (uint32_t)(rc->Right - rc->Left);
    uint32_t height = (uint32_t)(rc->Bottom - rc->Top);
    FILE *file = open_utf16(dec->lpFileName, "wb");
    if (file == NULL)
    {
        return EF_FAIL;
    }

    int ok;
    if (dec->dwImageType == IMAGE_TYPE_BMP)
    {
        uint32_t stride = (width * 3 + 3) & ~3u;
        unsigned char header[54] = { 'B', 'M' };
        put_le(header + 2, 54 + stride * height, 4);
        put_le(header + 10, 54, 4);
        put_le(header + 14, 40, 4);
        put_le(header + 18, width, 4);
        put_le(header + 22, height, 4);
        put_le(header + 26, 1, 2);
        put_le(header + 28, 24, 2);
        put_le(header + 34, stride * height, 4);
        unsigned char *row = calloc(1, stride);
        ok = row != NULL && fwrite(header, sizeof(header), 1, file) == 1;
        for (uint32_t y = 0; ok && y < height; y++)
        {
            ok = fwrite(row, stride, 1, file) == 1;
        }
        free(row);
    }
    else
    {
        uint32_t len;
        unsigned char *frame = black_yuy2(width, height, &len);
        ok = frame != NULL && fwrite(frame, len, 1, file) == 1;
        free(frame);
    }
    return fclose(file) == 0 && ok ? SF_OK : EF_FAIL;
}

int Garrovex_CaptureImageStop(CAPTURE_OBJECT *handle, uint32_t imageType)
{
    return handle == NULL ? EF_HANDLE : SF_OK;
}

int Garrovex_SetEventCallback(CAPTURE_OBJECT *handle, VIDEOEVENTCALLBACK callback, void *userData)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    handle->callback = callback;
    handle->userData = userData;
    if (callback != NULL)
    {
        uint32_t len;
        unsigned char *frame = black_yuy2(INPUT_WIDTH, INPUT_HEIGHT, &len);
        if (frame == NULL)
        {
            return EF_FAIL;
        }
        callback(userData, frame, len, INPUT_WIDTH, INPUT_HEIGHT, 0, INPUT_FRAME_DURATION);
        free(frame);
    }
    return SF_OK;
}

int Garrovex_StartRecordFile(CAPTURE_OBJECT *handle, void **recordHandle, const CAPTURE_RECORD_DEC *dec)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    Garrovex_StopRecordFile(handle);
    handle->record = open_utf16(dec->file_path, "wb");
    if (handle->record == NULL)
    {
        return EF_FAIL;
    }
    clock_gettime(CLOCK_MONOTONIC, &handle->recordStart);
    handle->recordFrameDuration = dec->frame_duration != 0 ? dec->frame_duration : INPUT_FRAME_DURATION;
    *recordHandle = handle->record;
    return SF_OK;
}

/* The time recorded so far: hours, minutes, seconds and frames, from the high byte down. */
int Garrovex_GetRecordDuration(CAPTURE_OBJECT *handle, uint32_t *time)
{
    if (handle == NULL)
    {
        return EF_HANDLE;
    }
    *time = 0;
    if (handle->record != NULL)
    {
        struct timespec now;
        clock_gettime(CLOCK_MONOTONIC, &now);
        int64_t ns = (now.tv_sec - handle->recordStart.tv_sec) * 1000000000LL
                     + (now.tv_nsec - handle->recordStart.tv_nsec);
        uint32_t seconds = (uint32_t)(ns / 1000000000LL);
        uint32_t frames = (uint32_t)((ns % 1000000000LL) / 100 / handle->recordFrameDuration);
        *time = ((seconds / 3600) & 0xFF) << 24 | (seconds / 60 % 60) << 16 | (seconds % 60) << 8 | frames;
    }
    return SF_OK;
}
