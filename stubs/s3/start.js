// Stand-in for the S3 bucket service: serves the S3 API on 127.0.0.1 through @20minutes/s3rver,
// with the bucket that AwsSettingsJsonRepository defaults to. It accepts only the access key
// S3RVER with the secret S3RVER.
const path = require('path');
const S3rver = require('@20minutes/s3rver');

new S3rver({
  address: '127.0.0.1',
  port: Number(process.env.S3_STAND_IN_PORT || 4568),
  directory: process.env.S3_STAND_IN_DIRECTORY || path.join(__dirname, 'data'),
  configureBuckets: [{ name: 'teldedex' }],
  allowMismatchedSignatures: true,
  silent: true,
})
  .run()
  .then(({ address, port }) => console.log(`S3 stand-in listening on ${address}:${port}`));
