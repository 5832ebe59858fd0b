/* Stand-in for the Windows CE system library coredll: a plain device for the calls the program
 * makes (volume, named events, local time, power status, memory status). It keeps what it is
 * told for the life of the process and never changes this machine's clock or hardware.
 * Built with the program as libcoredll.so (see src/DorvoTec.csproj). */
#include <stdint.h>
#include <stdlib.h>
#include <time.h>
#include <sys/sysinfo.h>

typedef struct { int16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

typedef struct {
  uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
  uint32_t BatteryLifeTime, BatteryFullLifeTime;
  uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
  uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime;
} SYSTEM_POWER_STATUS_EX;

typedef struct {
  int32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

typedef struct { int set; } EVENT;

static uint32_t volume = 0xFFFFFFFF; /* left and right channel at full volume */
static time_t timeOffset;            /* the time set, less this machine's time when it was set */

uint32_t waveOutGetVolume(int hwo, uint32_t *pdwVolume)
{
  *pdwVolume = volume;
  return 0;
}

uint32_t waveOutSetVolume(int hwo, uint32_t dwVolume)
{
  volume = dwVolume;
  return 0;
}

void *CreateEvent(void *lpEventAttributes, int bManualReset, int bInitialState, const char *lpName)
{
  EVENT *e = calloc(1, sizeof(EVENT));
  e->set = bInitialState;
  return e;
}

/* ef: 1 pulse, 2 reset, 3 set */
int EventModify(void *hEvent, int ef)
{
  ((EVENT *)hEvent)->set = ef == 3;
  return 1;
}

int SetEvent(void *hEvent)
{
  return EventModify(hEvent, 3);
}

int CloseHandle(void *hObject)
{
  free(hObject);
  return 1;
}

int SetLocalTime(const SYSTEMTIME *st)
{
  struct tm t = { 0 };
  t.tm_year = st->wYear - 1900;
  t.tm_mon = st->wMonth - 1;
  t.tm_mday = st->wDay;
  t.tm_hour = st->wHour;
  t.tm_min = st->wMinute;
  t.tm_sec = st->wSecond;
  t.tm_isdst = -1;
  timeOffset = mktime(&t) - time(NULL);
  return 1;
}

/* A device on mains power with a full battery. */
uint32_t GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX *p, int fUpdate)
{
  p->ACLineStatus = 1;
  p->BatteryFlag = 1;
  p->BatteryLifePercent = 100;
  p->BatteryLifeTime = p->BatteryFullLifeTime = 0xFFFFFFFF;
  p->BackupBatteryFlag = 1;
  p->BackupBatteryLifePercent = 100;
  p->BackupBatteryLifeTime = p->BackupBatteryFullLifeTime = 0xFFFFFFFF;
  return 1;
}

void GlobalMemoryStatus(MEMORYSTATUS *p)
{
  struct sysinfo si;
  sysinfo(&si);
  uint64_t total = (uint64_t)si.totalram * si.mem_unit, avail = (uint64_t)si.freeram * si.mem_unit;
  p->dwLength = sizeof(MEMORYSTATUS);
  p->dwMemoryLoad = total ? (int32_t)(100 - avail * 100 / total) : 0;
  p->dwTotalPhys = total > INT32_MAX ? INT32_MAX : (int32_t)total;
  p->dwAvailPhys = avail > INT32_MAX ? INT32_MAX : (int32_t)avail;
  p->dwTotalPageFile = p->dwAvailPageFile = 0;
  p->dwTotalVirtual = p->dwAvailVirtual = INT32_MAX;
}
