/* Stand-in for the Sonix ISP library (SnxISP.dll) and the USB mouse whose firmware it
 * updates; neither can be had here. It exports only the calls that MainPage makes.
 * The attached mice come from the environment variable SNXISP_DEVICES, such as
 * "12cf:a155" or "12cf:a155,12cf:0007". StartISP checks what was set and "writes"
 * the loaded SN8 file to the mouse, ending in an index of ShareCode.FWERRCODE. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static int vendorID, productID;
static char chipName[64], password[64];
static char *fileData;
static long fileLength = -1;
static volatile int lastErrorCode, processPos;

int GetDevNum(int VID, int PID)
{
    const char *devices = getenv("SNXISP_DEVICES");
    unsigned int vid, pid;
    int count = 0, used;

    while (devices && sscanf(devices, "%x:%x%n", &vid, &pid, &used) == 2)
    {
        if ((int)vid == VID && (int)pid == PID)
            count++;
        devices += used;
        devices = *devices == ',' ? devices + 1 : NULL;
    }
    return count;
}

void SetVendorID(int VID) { vendorID = VID; }
void SetProductID(int PID) { productID = PID; }

void SetChipName(const char *ChipName)
{
    snprintf(chipName, sizeof chipName, "%s", ChipName ? ChipName : "");
}

void SetPassword(const char *Password)
{
    snprintf(password, sizeof password, "%s", Password ? Password : "");
}

void LoadSN8FileData(const char *SN8File)
{
    FILE *file = fopen(SN8File, "rb");

    free(fileData);
    fileData = NULL;
    fileLength = -1;
    if (!file)
        return;
    fseek(file, 0, SEEK_END);
    fileLength = ftell(file);
    rewind(file);
    fileData = malloc(fileLength + 1);
    if (fread(fileData, 1, fileLength, file) != (size_t)fileLength)
        fileLength = -1;
    fclose(file);
}

int GetLastErrorCode(void) { return lastErrorCode; }
int GetISPProcessPos(void) { return processPos; }

void StartISP(void)
{
    long written;

    lastErrorCode = 0;
    processPos = 0;
    if (strlen(password) != 8 || strspn(password, "0123456789") != 8)
        lastErrorCode = 1;
    else if (chipName[0] == '\0')
        lastErrorCode = 4;
    else if (fileLength < 0)
        lastErrorCode = 5;
    else if (fileLength == 0)
        lastErrorCode = 6;
    else if (GetDevNum(vendorID, productID) == 0)
        lastErrorCode = 7;
    if (lastErrorCode != 0)
        return;

    /* the mouse takes the file a block at a time */
    for (written = 0; written < fileLength; written += 64)
    {
        processPos = (int)(written * 100 / fileLength);
        usleep(1000);
    }
    processPos = 100;
    lastErrorCode = 24;
}
